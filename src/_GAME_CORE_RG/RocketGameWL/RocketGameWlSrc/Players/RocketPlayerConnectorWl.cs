using System;
using org.ElvoMex.Core;
using org.ElvoMex.Tools.Anims.AnimCore;
using UnityEngine;
using UnityEngine.UI;

namespace SolreTec.RocketGameMobile
{
    // The joint on the right of a web player panel, with the buttons that add a player after it or
    // remove the last one (RocketPlayerListWl).
    public class RocketPlayerConnectorWl : MonoBehaviourTool
    {
        [SerializeField] private RectTransform _connector;
        [SerializeField] private Button _addButton;
        [SerializeField] private Button _removeButton;
        [SerializeField] private AxAnim _newPlayerAnim;
        [SerializeField] private AxAnim _disablePlayerAnim;
        [SerializeField] private float _newPlayerAnimTime = 0.3f;

        public Action OnAddPlayer { get; set; }
        public Action OnRemovePlayer { get; set; }
        public Action OnNeedRefreshButtons { get; set; }

        public RocketPlayerConnectorWl()
        {
            AddAwake(AwakeThis);
        }

        private void AwakeThis()
        {
            _addButton.onClick.AddListener(() => OnAddPlayer?.Invoke());
            _removeButton.onClick.AddListener(() => OnRemovePlayer?.Invoke());
        }

        public void SetPlayersSpacing(float spacing)
        {
            _connector.sizeDelta = new Vector2(spacing, _connector.sizeDelta.y);
        }

        // show: this panel is the last one and has buttons; onlyRemove / onlyAdd: just one of them.
        public void UpdatePlayerCountButtons(bool show, bool onlyRemove, bool onlyAdd)
        {
            _addButton.gameObject.SetActive(show && !onlyRemove);
            _removeButton.gameObject.SetActive(show && !onlyAdd);
        }

        // A panel was added after this one: its buttons move on to the new last panel.
        public void PlayNewPlayerAnim()
        {
            DisableConnectorButtons();
            _newPlayerAnim.Play();
            Path.StopPath();
            Path.Wait(_newPlayerAnimTime).Action(() => OnNeedRefreshButtons?.Invoke());
        }

        public void DisableConnectorButtons()
        {
            _addButton.gameObject.SetActive(false);
            _removeButton.gameObject.SetActive(false);
        }

        // The panel after this one was removed.
        public void DisablePlayerAnim()
        {
            _disablePlayerAnim.Play();
        }
    }
}
