using org.ElvoMex.Core;
using UnityEngine;
using UnityEngine.UI;

namespace SolreTec.Common.SystemSrc.CommonScenes
{
    // A button of a system scene (screen settings, net connector): its click sends the scene's FSM
    // "OnBtn" with the button's name, as IndexedPlayerButton does for a player's FSM.
    [RequireComponent(typeof(Button))]
    public class CommonSceneButton : MonoBehaviourTool
    {
        [SerializeField] private string _btnName;

        public CommonSceneButton()
        {
            AddAwake(AwakeThis);
        }

        private void AwakeThis()
        {
            if (string.IsNullOrEmpty(_btnName))
                _btnName = gameObject.name;
            GetComponent<Button>().onClick.AddListener(() => Fsm?.Invoke("OnBtn", _btnName));
        }
    }
}
