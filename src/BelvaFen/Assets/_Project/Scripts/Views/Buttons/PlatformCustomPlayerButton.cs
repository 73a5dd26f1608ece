using org.ElvoMex.Core;
using org.ElvoMex.Core.FiniteStateMachine;
using org.ElvoMex.Tools;
using SolreTec.Common;
using SolreTec.Common.Device;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace SolreTec.Piggy.Views.Buttons
{
    [RequireComponent( typeof(Button) )]
    public class PlatformCustomPlayerButton : Binder, IPointerDownHandler, IPointerUpHandler
    {
        [SerializeField]
        private int _playerIndex = 1;

        [SerializeField]
        private bool _bindDesktop;


        [SerializeField]
        private bool _bindMobile;

        [SerializeField]
        private bool _bindWeb;
        

        [Space]
        [SerializeField]
        private string _btnName;

        [SerializeField]
        private ECustomInputCode _key;

        private Button _btn;
        
        protected bool IsInteractable { get; private set; }
        private Button Btn => _btn ? _btn : _btn = GetComponent<Button>();

        private FSM PlayerFsm => Model.Get(CommonUtils.Field(_playerIndex, "PlayerFsm"), (FSM)null);

        private bool NeedBind =>
        #if UNITY_EDITOR || UNITY_STANDALONE
            _bindDesktop
        #elif UNITY_ANDROID || UNITY_IOS
            _bindMobile
        #elif UNITY_WEBGL
            _bindWeb
        #else
            false
        #endif
            ;

        public PlatformCustomPlayerButton()
        {
            AddAwake(AwakeThis);
        }

        private void AwakeThis()
        {
            if( !NeedBind )
                return;
            
            _btn              = GetComponent<Button>();
            IsInteractable = _btn.interactable;
        }

        protected override void BindOnStart()
        {
            base.BindOnStart();

            if( !NeedBind )
                return;

            AutoBind(Constants.OnChanged(CommonUtils.Field(_playerIndex, "Btn" + _btnName + "Enable")), OnBtnEnableChanged);
        }

        public void OnPointerDown( PointerEventData eventData )
        {
            if( !NeedBind )
                return;

            if( !IsInteractable )
                return;

            PlayerFsm?.Invoke("OnDeviceEvent", _key, true);
        }

        public void OnPointerUp( PointerEventData eventData )
        {
            if( !NeedBind )
                return;

            if( !IsInteractable )
                return;
            
            PlayerFsm?.Invoke("OnDeviceEvent", _key, false);
        }

        private void OnBtnEnableChanged()
        {
            IsInteractable = Model.GetBool(CommonUtils.Field(_playerIndex, $"Btn{_btnName}Enable"), false);
            Btn.interactable  = IsInteractable;
        }
    }
}
