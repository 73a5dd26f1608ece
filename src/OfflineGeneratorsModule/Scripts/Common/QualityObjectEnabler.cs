/*
 * Shows or removes a list of GameObjects depending on whether the current quality level is in
 * qualitiesToEnable. It checks once in Awake and again on each OnUpdateQuality event bound at
 * start.
 */
using System;
using System.Collections.Generic;
using org.ElvoMex.Core;
using static org.ElvoMex.Core.Settings;
using UnityEngine;

namespace SolreTec.Common.Tools
{
    public class QualityObjectEnabler : Binder
    {
        public List<EQualityType> qualitiesToEnable;
        public List<GameObject> objects;
        public bool destroyObjs;

        public QualityObjectEnabler()
        {
            AddAwake(AwakeThis);
        }

        private void AwakeThis()
        {
            ApplyQuality();
        }

        protected override void BindOnStart()
        {
            base.BindOnStart();
            AutoBind("OnUpdateQuality", ApplyQuality);
        }

        private void ApplyQuality()
        {
            // Preset names map onto coarser levels through QualityTools, so listing Low also
            // covers the "Very Low" preset.
            if (qualitiesToEnable.Contains(QualityTools.GetCurrentQualityType()))
            {
                foreach (var o in objects)
                {
                    o.SetActive(true);
                }
            }
            else
            {
                foreach (var o in objects)
                {
                    if (destroyObjs)
                        Destroy(o);
                    else
                        o.SetActive(false);
                }
                
                // Removing this component as well means later quality changes can no longer
                // restore the destroyed objects.
                if (destroyObjs)
                    Destroy(this);
            }
        }
    }
}
