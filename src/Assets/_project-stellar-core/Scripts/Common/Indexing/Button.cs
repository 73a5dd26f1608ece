/*
 * Player UI buttons tied to an index through AIndexedBinder. The base button follows a model flag
 * for that index to set its interactable state and sends "OnBtn" with its name to the index's
 * player FSM on click; the device variant instead sends "OnDeviceEvent" with its key on press and
 * on release.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

using SolreTec.Common.Device;

using org.ElvoMex.Core.FiniteStateMachine;
using org.ElvoMex.Tools;

namespace SolreTec.Common.Tools.Indexing
{
    [RequireComponent(typeof(Button))]
    public class IndexedPlayerButton : AIndexedBinder 
    {
        [SerializeField] private string _btnName;

        private Button _btn;

        protected bool IsInteractable { get; private set; }
        
        private Button        Btn       { get { if(!_btn) _btn = GetComponent<Button>(); return _btn; } }
        /// <summary>
        /// Looked up on each access from the model field built from Index, so it follows Index
        /// changes; when it is null the FSM calls do nothing.
        /// </summary>
        protected FSM PlayerFsm => Model.Get(CommonUtils.Field(Index, nameof(PlayerFsm)), (FSM) null);

        public IndexedPlayerButton() 
        {
            AddAwake(AwakeThis);
            AddDestroy(DestroyThis);
        }

        private void AwakeThis()
        {
            _btn = GetComponent<Button>();

            // Without a configured name the GameObject name is used, and it also forms the model
            // flag's field name.
            if (string.IsNullOrEmpty(_btnName))
                _btnName = gameObject.name;
            _btn.onClick.AddListener(OnClick);

            IsInteractable = _btn.interactable;
        }
        
        protected override void Bind()
        {
            base.Bind();
            Model.EventManager.Bind(Constants.OnChanged(CommonUtils.Field(Index, $"Btn{_btnName}Enable")), OnBtnEnableChanged);
            // Reads the flag once after binding, so the button reflects the current value and not
            // only later changes.
            CreateNewPath(false).Action(OnBtnEnableChanged);
        }

        protected override void Unbind()
        {
            base.Unbind();
            Model.EventManager.UnBind(Constants.OnChanged(CommonUtils.Field(Index, $"Btn{_btnName}Enable")), OnBtnEnableChanged);
        }

        private void DestroyThis()
        {
            Btn.onClick.RemoveListener(OnClick);
        }

        protected virtual void OnClick()
        {
            PlayerFsm?.Invoke("OnBtn", _btnName);
        }

        private void OnBtnEnableChanged()
        {
            // A missing flag reads as false, disabling the button.
            IsInteractable = Model.GetBool(CommonUtils.Field(Index, $"Btn{_btnName}Enable"), false);
            Btn.interactable = IsInteractable;
        }
    }

    [RequireComponent(typeof(Button))]
    public class IndexedPlayerDeviceButton : IndexedPlayerButton, IPointerDownHandler, IPointerUpHandler
    {
        [SerializeField] private ECustomInputCode _key;
        
        public void OnPointerDown(PointerEventData eventData)
        {
            if(!IsInteractable)
                return;
            PlayerFsm?.Invoke("OnDeviceEvent", _key, true);
        }
        
        public void OnPointerUp(PointerEventData eventData)
        {
            if(!IsInteractable)
                return;
            PlayerFsm?.Invoke("OnDeviceEvent", _key, false);
        }

        /// <summary>
        /// Empty so a click sends no "OnBtn"; only press and release reach the FSM.
        /// </summary>
        protected override void OnClick() { }
    }
}
