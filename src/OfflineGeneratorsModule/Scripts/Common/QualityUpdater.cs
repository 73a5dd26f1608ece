/*
 * Polls the quality type every timeUpdate seconds on a looping path and raises OnUpdateQuality
 * through the model's event manager when it differs from the last value seen.
 */
using System;
using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using UnityEngine;

namespace SolreTec.Common.Tools
{
    public class QualityUpdater : MonoBehaviourTool
    {
        public float timeUpdate = 0.5f;

        private EQualityType _currentQuality;
    
        public QualityUpdater()
        {
            AddStart(StartThis);
        }

        private void StartThis()
        {
            // The wait length is read once here, so later changes to timeUpdate do not affect the
            // running loop.
            Path = CPath.CreateLoop()
                .Wait(timeUpdate)
                .Action(UpdateQuality);
        }
    
        
        private void UpdateQuality()
        {
            if(QualityTools.GetCurrentQualityType() == _currentQuality)
                return;
        
            _currentQuality = QualityTools.GetCurrentQualityType();
            Model.EventManager.Invoke("OnUpdateQuality");
        }
    }
}
