/*
 * Scene singleton that builds one toggle button per registered object, each flipping that object's
 * active state and labelling itself with name and state.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SolreTec.Common.Test
{
    public class TestActiveObjectsService : MonoBehaviour
    {
        public static TestActiveObjectsService Instance { get; private set; }
        
        [SerializeField] private Button _protoBtn;

        private void Awake()
        {
            if (Instance != null && Instance != this)
            {
                // A duplicate destroys its whole GameObject, not just this component.
                Destroy(gameObject);
                return;
            }

            Instance = this;
        }

        private void OnDestroy()
        {
            if (Instance == this)
            {
                Instance = null;
            }
        }

        public void AddObject(GameObject obj)
        {
            var btn = Instantiate(_protoBtn, transform);
            btn.gameObject.SetActive(true);
            btn.onClick.AddListener(() =>
            {
                obj.SetActive(!obj.activeSelf);
                // The label reads like "Panel=False" after each click, showing the object's own
                // activeSelf.
                btn.transform.GetComponentInChildren<TMPro.TMP_Text>().text = $"{obj.name}={obj.activeSelf}";
            });
            btn.transform.GetComponentInChildren<TMPro.TMP_Text>().text =
                $"{obj.name}={obj.activeSelf}";
        }
    }
}
