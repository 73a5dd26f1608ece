/*
 * Rotates a target continuously while a per-player bool in the model is true. Bind subscribes to
 * that field's change event and reads the field at once. Each update turns the target by
 * _spinPower scaled by deltaTime, and a false value snaps it back to identity rotation.
 */
using System;

using org.ElvoMex.Core;
using org.ElvoMex.Core.Path;
using org.ElvoMex.Tools;

using SolreTec.Common.Tools.Indexing;
using SolreTec.Common.Utils;

using TMPro;

using UnityEngine;
using UnityEngine.UI;

namespace SolreTec.Piggy.Views.PlayerPanel
{
    public class PlayerRotateOnModelBool : AIndexedBinder
    {
        [SerializeField] private string _modelField;

        [Space][SerializeField] private Transform _target;
        [SerializeField] private Vector3 _spinPower;
        [SerializeField] private bool _setZeroOnStop = true;

        private bool _isSpining;

        public PlayerRotateOnModelBool()
        {
            AddUpdate(UpdateThis);
        }

        protected override void Bind()
        {
            Model.EventManager.Bind(CommonUtils.Event(Index, _modelField + "Changed"), UpdateSpin);

            UpdateSpin();
        }

        protected override void Unbind()
        {
            Model.EventManager.UnBind(CommonUtils.Event(Index, _modelField + "Changed"), UpdateSpin);
        }

        private void UpdateSpin()
        {
            // A missing field reads as false, which stops the spin and resets the rotation.
            _isSpining = Model.Get<bool>(CommonUtils.Field(Index, _modelField), false);

            if(!_isSpining)
            {
                _target.localRotation = Quaternion.identity;
            }
        }

        private void UpdateThis(float deltaTime)
        {
            if(!_isSpining)
            {
                return;
            }

            // _spinPower is in degrees per second; (0, 0, -90) turns the target a quarter turn
            // each second about its local z axis.
            _target.Rotate(_spinPower * deltaTime);
        }
    }
}
