/*
 * On Awake, clones the web layout object as a child of this object and, when _resetPosition is
 * set, moves the clone's anchored position to zero. Unity's object check skips this when the
 * reference is unset or destroyed.
 */
using UnityEngine;

namespace SolreTec.CustomPlatform
{
    /// <summary>
    /// Инсталлер для создания родительских объектов для платформ
    /// </summary>
    public class PlatformUIObjectSpawner : MonoBehaviour
    {
        [Space, SerializeField]
        private bool _resetPosition = true;

        [SerializeField] private RectTransform _desktopObject;
        [SerializeField] private RectTransform _mobileObject;
        [SerializeField] private RectTransform _webObject;

        private void Awake()
        {
            if (_webObject) {
                var webRoot = Instantiate(_webObject, transform);
                if (_resetPosition)
                {
                    webRoot.anchoredPosition = Vector2.zero;
                }
            }
        }
    }
}
