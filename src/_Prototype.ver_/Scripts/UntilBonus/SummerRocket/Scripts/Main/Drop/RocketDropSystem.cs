/*
 * Spawns flying drop objects for players' take events. Drops for seated players come through
 * "OnManDropPlayer" and are spawned at once from per-skin pools. Drops for other players come from
 * "OnManDropEvent" or from take events of another client or device. These go into a queue that
 * ApplySpawn drains one item per delaySpawn while the round is in Play. In-flight other-player
 * drops are tracked so an orientation change can re-aim them, and each drop's EndAction hands it
 * back to its pool.
 */
using System.Collections.Generic;
using System.Linq;
using RocketGame.UI.State;
using SolreTec;
using SolreTec.Common.Internal.Middleware;
using SolreTec.Common.Tools;
using SolreTec.ObjectPool;
using org.ElvoMex.Core;
using org.ElvoMex.Tools;
using UnityEngine;
using CacheDeviceNames = SolreTec.Common.Tools.CacheDeviceNames;

namespace RocketGame.Drop
{
    public class RocketDropSystem : ARocketStateBehaviour
    {
        [SerializeField] private RocketDrop[] botSkinsWeb;
        [SerializeField] private RocketDropPlayer[] playerSkinsWeb;

        [SerializeField] private Transform manPlayerContainer;
        [SerializeField] private Transform manContainer;

        [SerializeField] private Transform manDropPoint;

        [Space]
        [SerializeField] private Transform anchorsOtherStart;
        [SerializeField] private Transform anchorOtherEnd;

        [SerializeField] private Transform anchorsOtherVerticalStart;
        [SerializeField] private Transform anchorOtherVerticalEnd;

        [Space]
        [SerializeField] private float delaySpawn = 0.05f;
        [SerializeField] private float _scaleMinimum = 0.8f;

        /// <summary>
        /// True while a spawn is waiting out delaySpawn; it blocks ApplySpawn so queued drops come
        /// out one at a time.
        /// </summary>
        private bool _delay = false;
        private GameObjectPool<RocketDrop>[] _dropOtherPools;
        private GameObjectPool<RocketDropPlayer>[] _playersDropPool;

        private Queue<DropData> _queue = new Queue<DropData>();
        /// <summary>
        /// Other-player drops currently in flight. ApplySpawn adds to it and each drop's EndAction
        /// removes its entry.
        /// </summary>
        private List<RocketDrop> _otherDropsList = new List<RocketDrop>(8);
        private CacheDeviceNames.DeviceNamesCache NamesCache => Model.Get<CacheDeviceNames.DeviceNamesCache>("DeviceNamesCache");

        protected override void BindOnStart()
        {
            base.BindOnStart();
            this.AutoBind<long, string, string, int, int>("OnManDropPlayer", OnManDropPlayer);
            this.AutoBind<long, string, string>("OnManDropEvent", OnManDropEvent);
            this.AutoBind<MwGameEvent>("OnGameEvent", OnGameEvent);
            this.AutoBind<bool>("OnIsVerticalOrientationChanged", OnGameOrientationChanged);
        }

        public RocketDropSystem()
        {
            AddAwake(AwakeThis);
        }

        private void AwakeThis()
        {
            // There is one pool per skin prefab, in the same order as the serialized arrays, so a
            // skin index selects its pool.
            _dropOtherPools = botSkinsWeb.Select(s => new GameObjectPool<RocketDrop>(s, manContainer)).ToArray();
            _playersDropPool =
                playerSkinsWeb.Select(s => new GameObjectPool<RocketDropPlayer>(s, manPlayerContainer)).ToArray();
        }

        private void OnGameEvent(MwGameEvent ev)
        {
            if (ev.Type != SolreTec.Common.GameComponents.GameEvent.EGameEventType.TakeEvent) return;
            // Only events from a different client or device are shown, as other-player drops. The
            // name is passed as takeName and the currency is left empty, because OnManDropEvent
            // takes the currency before the name.
            if (ev.ClientId != SolreTec.CommonUtils.GetClientId() || ev.DeviceId != GlobalModelFields.Internal.DeviceId)        
                OnManDropEvent(ev.Amount, "", 
                    org.ElvoMex.Core.Games.Common.RocketUtils.CreateOtherPlayerName(NamesCache.GetName(ev.ClientId, ev.DeviceId), 0, false, ev.DeviceId));
        }

        private void OnManDropPlayer(long value, string takeName, string cur, int playerIndex, int dropSkinIndex)
        {
            // The drop flies to its seat's anchor, which is looked up by a name such as
            // "P2Anchor". If there is no anchor, nothing is spawned.
            var target = org.ElvoMex.Core.Settings.Model.Get<Transform>($"P{playerIndex}Anchor");
            if (!target) return;
            var skin = org.ElvoMex.Core.Settings.Model.Get<MwGameSkin>("CustomGameSkin")?.BackgroundSkin ?? 0;
            // A skin index beyond the player pools falls back to the first pool.
            if (skin >= _playersDropPool.Length) skin = 0;
            var drop = _playersDropPool[skin].Rent();
            drop.EndAction = _playersDropPool[skin].Return;
            drop.SetPosition(manDropPoint.position);
            var dropTransform = drop.transform;
            dropTransform.rotation = Quaternion.identity;
            dropTransform.localScale = GetScaleFactor();
            drop.SetValue(value, takeName, cur);
            drop.SetSkin(dropSkinIndex);
            drop.SetPlayerIndex(playerIndex);
            drop.SetMove(target);
        }

        private void OnManDropEvent(long value, string cur, string takeName)
        {
            // Every event is queued first, so drops that arrive faster than delaySpawn are spaced
            // out rather than lost.
            _queue.Enqueue(new DropData
            {
                Value = value,
                Cur = cur,
                TakeName = takeName
            });
            ApplySpawn();
        }

        private void ApplySpawn()
        {
            if (_delay || _queue.Count <= 0) return;
            // Outside the Play state the item stays queued and is spawned only on a later call,
            // unless SetBetStatus clears the queue first.
            if (StateCurrent != null && StateCurrent.Status != ZalmeNo.Internal.Proto.Stellar.PEventGameState.Play) return;
            _delay = true;
            var dropData = _queue.Dequeue();
            var dropSkin = org.ElvoMex.Core.Settings.Model.Get<MwGameSkin>("CustomGameSkin")?.BackgroundSkin ?? 0;
            // Unlike player drops, the skin index wraps here: with three pools, skin 4 uses pool
            // 1.
            var skin = dropSkin % _dropOtherPools.Length;
            var isVerticalOrientation = org.ElvoMex.Core.Settings.Model.GetBool("IsVerticalOrientation", false);
            var drop = _dropOtherPools[skin].Rent();
            _otherDropsList.Add(drop);
            // The lambda captures skin so the drop returns to the pool it was rented from.
            drop.EndAction = (rocketDrop) =>
            {
                _otherDropsList.Remove(rocketDrop);
                _dropOtherPools[skin].Return(rocketDrop);
            };
            drop.transform.localScale = GetOtherScaleFactor(isVerticalOrientation);
            drop.SetPosition(manDropPoint.position);
            drop.SetValue(dropData.Value, dropData.TakeName, dropData.Cur);
            // The drop lands at a random point on the segment between the two anchors for the
            // current orientation.
            var target = isVerticalOrientation
                ? Vector3.Lerp(anchorsOtherVerticalStart.position, anchorOtherVerticalEnd.position,
                    Random.value)
                : Vector3.Lerp(anchorsOtherStart.position, anchorOtherEnd.position, Random.value);
            drop.SetMove(target);
            Log.Debug($"<color=red>Drop value:</color> {dropData.Value} {dropData.Cur}");
            Path.StopPath();
            // After the delay the flag is cleared and the next queued item, if any, is spawned.
            Path.Wait(delaySpawn).Action(() =>
            {
                _delay = false;
                ApplySpawn();
            });
        }

        private void OnGameOrientationChanged(bool isVertical)
        {
            // Waits one frame before reading the anchor positions. It then gives every drop in
            // flight a new start, a new random target and the scale for the new orientation.
            CreateNewPath(false).WaitFrame().Action(() =>
            {
                foreach (var drop in _otherDropsList)
                {
                    var target = isVertical
                        ? Vector3.Lerp(anchorsOtherVerticalStart.position, anchorOtherVerticalEnd.position,
                            Random.value)
                        : Vector3.Lerp(anchorsOtherStart.position, anchorOtherEnd.position, Random.value);
                    drop.UpdateMoveValues(manDropPoint.position, target);
                    drop.transform.localScale = GetOtherScaleFactor(isVertical);
                }
            });
        }

        protected override void SetBetStatus()
        {
            Path.StopPath();
            _delay = false;
            // Drops already in flight are left alone; only the pending timer and queued spawns are
            // discarded.
            _queue = new Queue<DropData>();
        }

        protected override void SetPlayStatus()
        {
        }

        protected override void SetLoseStatus()
        {
        }

        private Vector3 GetScaleFactor()
        {
            // Shrinks player drops as seats fill. Five or fewer players give scale 1, and eight or
            // more give _scaleMinimum. For example, six players with a minimum of 0.8 give about
            // 0.93.
            return Vector3.one * Mathf.Lerp(_scaleMinimum, 1f, Mathf.InverseLerp(8f, 5f, Model.GetInt("PlayersCount", 5)));
        }

        private Vector3 GetOtherScaleFactor(bool isVerticalOrientation)
        {
            if (!isVerticalOrientation) return Vector3.one;
            // Other-player drops are enlarged to 1.5 in vertical orientation and left at 1
            // otherwise.
            return new Vector3(1.5f, 1.5f, 1.5f);
        }

        /// <summary>
        /// Holds one queued other-player drop until ApplySpawn can spawn it.
        /// </summary>
        private class DropData
        {
            public long Value;
            public string Cur;
            public string TakeName;
        }
    }
}
