/*
 * Extension helpers that append steps to a CPath. Each step is a callback that receives the path
 * and compares p.DeltaF with a duration. It returns Status.Continue to stay on the step or
 * CPath.DefaultEndStatus to move on.
 */
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using UnityEngine;

namespace SolreTec.Piggy.Utils
{
    public static class PathUtils
    {
        #region Easings

        private delegate float DEasing(float delta, float from, float to, float time);

        /// <summary>
        /// While p.DeltaF is below time the action receives the eased value; once time is reached
        /// it receives exactly to, so the final value does not depend on the easing method.
        /// </summary>
        private static CPath Apply(CPath path, CPathEasingAction action, DEasing method, float from, float to,
                                   float time)
        {
            return path.Add(p =>
            {
                if(p.DeltaF < time)
                {
                    action(method(p.DeltaF, from, to, time));
                    return Status.Continue;
                }
                else
                {
                    action(to);
                    return CPath.DefaultEndStatus;
                }
            });
        }

        #endregion

        public static CPath Wait(this CPath path, System.Func<float> timeGetter)
        {
            // The duration is read from timeGetter the first time the step runs, not when the path
            // is built, and it is kept for later calls of this step.
            float? time = null;
            return path.Add(p =>
            {
                if(!time.HasValue)
                {
                    time = timeGetter();
                }

                if(p.DeltaF < time.GetValueOrDefault() && time != null)
                {
                    return Status.Continue;
                }
                else
                {
                    return CPath.DefaultEndStatus;
                }
            });
        }
    }
}
