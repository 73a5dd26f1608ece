/*
 * Drives the disconnect scene. On start it sets the disconnect metric flag and builds a ping path
 * that waits 20 and then reschedules itself every 40; each frame advances that path by the frame
 * time. A loop refreshes the disconnect message, with device-block and maintenance texts taking
 * priority over the base message. A middleware response is refused while either flag is set.
 * Otherwise a pin leads to the pin scene, and anything else returns to the stored scene.
 */
using System;
using org.ElvoMex.Core.Path;
using static org.ElvoMex.Core.Settings;
using org.ElvoMex.Tools;
using SolreTec.Common.Internal.Middleware;
using UniRx;
using UnityEngine;

namespace SolreTec.Common.SystemSrc.CommonScenes
{
    public class DisconnectMain : ADisconnectMain
    {
        /// <summary>
        /// Null until InitUpdatePath runs, so UpdateThis skips it on frames before start.
        /// </summary>
        private CPath _pathUpdatePing = null;
        
        public DisconnectMain()
        {
            AddStart(InitUpdatePath);
            AddUpdate(UpdateThis);
            AddLoop(SetDisconnectMessage, 1, -1, "");
        }

        protected void InitUpdatePath()
        {
            GlobalModelFields.DisconnectMetric = true;
            _pathUpdatePing = CPath.Create().Wait(20).Action(UpdatePings);
        }

        protected void UpdateThis()
        {
            _pathUpdatePing?.DoUpdate(Time.deltaTime);
        }

        protected override void SetDisconnectMessage()
        {
            // Специальные сообщения которые выводятся поверх остальных
            if (GlobalModel.GetBool("BlockDevice"))
            {
                GlobalModel.Set("DisconnectMessage", GlobalModel.GetString("BlockDeviceMessage"));
                return;
            }

            if (GlobalModel.GetBool("Maintenance"))
            {
                GlobalModel.Set("DisconnectMessage", GlobalModel.GetString("MaintenanceMessage"));
                return;
            }

            base.SetDisconnectMessage();
        }

        protected override bool ApplyResponse(MwResponse res)
        {
            if (GlobalModel.GetBool("Maintenance"))
            {
                return false;
            }
            
            if (GlobalModel.GetBool("BlockDevice"))
            {
                return false;
            }
            
            if (!string.IsNullOrEmpty(res.Pin))
            {
                SceneLogger.ChangeScene("LauncherPin");
                return true;
            }

            GlobalModelFields.DeviceInputAvailable = true;
            var nextScene = CommonUtils.GetReturnSceneAndClear("LauncherPin");
            SceneLogger.ChangeScene(nextScene);
            return true;
        }
        
        private void UpdatePings()
        {
            if (_pathUpdatePing == null)
            {
                return;
            }
            // Appending another wait and this same action keeps the ping cycle repeating for as
            // long as the path is updated.
            _pathUpdatePing.Wait(40).Action(UpdatePings);
        }
    }
}
