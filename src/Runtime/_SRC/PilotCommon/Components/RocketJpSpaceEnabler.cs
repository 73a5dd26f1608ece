/*
 * Shows the jackpot space object only when the model's "Jackpots" list has more entries than
 * _countJp. It checks once at start and again on each OnJackpotsChanged notification.
 */
using org.ElvoMex.Core;
using ZalmeNo.Internal.Proto.Stellar;
using UnityEngine;

namespace RocketGame._SRC.PilotCommon.Components
{
    public class RocketJpSpaceEnabler : Binder
    {
        [SerializeField] private GameObject _jpSpace;
        [SerializeField] private int _countJp = 2;

        public RocketJpSpaceEnabler()
        {
            AddStart(StartThis);
        }

        private void StartThis()
        {
            OnJackpotsChanged();
            AutoBind("OnJackpotsChanged", OnJackpotsChanged);
        }

        private void OnJackpotsChanged()
        {
            var jps = Model.GetList<PEventJackpot>("Jackpots");
            // With the default _countJp of 2, three jackpots show the space and two hide it.
            _jpSpace.SetActive(jps.Count > _countJp);
        }
    }
}
