/*
 * Schedules a single call through AddOne with 0.5f that stores the assigned camera in the shared
 * Model under CanvasUpdateCamera, where other code can read it.
 */
using org.ElvoMex.Core;
using UnityEngine;

namespace RocketGame.Tools
{
    public class CameraUpdateSelector : MonoBehaviourTool
    {
        public Camera cameraUpdate;

        public CameraUpdateSelector()
        {
            AddOne(StartThis, 0.5f);
        }

        void StartThis()
        {
            Model.Set("CanvasUpdateCamera", cameraUpdate);
        }
    }
}
