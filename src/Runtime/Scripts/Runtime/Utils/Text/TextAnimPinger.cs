/*
 * Plays a scale ping on a text: a bounce ease-in from 1 to the given scale over timeIn, then a
 * linear return to 1 over timeOut.
 */
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
 using TMPro;
 using UnityEngine;

namespace SolreTec.Common.Tools
{
    public class TextAnimPinger : MonoBehaviourPath
    {
        [SerializeField] private TMP_Text text;

        private Transform _textTransform;

        private void Awake()
        {
            _textTransform = text.transform;
        }

        public void ScalePingAnim(float timeIn, float timeOut, float scale)
        {
            // Stopping the path cancels a ping still running, so pings restart instead of
            // stacking; z scale stays 1.
            Path.StopPath();

            EasingPath.EasingLinear(EasingPath.EasingBounceEaseIn(Path, timeIn, 1, scale, f =>
            {
                _textTransform.localScale = new Vector3(f, f, 1);
            }), timeOut, scale, 1, f =>
            {
                _textTransform.localScale = new Vector3(f, f, 1);
            });
        }
    }
}
