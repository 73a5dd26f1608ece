using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace FruitSlots._SRC
{
    // The players' win tooltips, one per player index, made from the prototype on first use.
    public class TooltipsList : MonoBehaviour
    {
        [SerializeField] private WinTooltip _proto;

        private readonly Dictionary<int, WinTooltip> _tooltips = new Dictionary<int, WinTooltip>();

        private void Awake()
        {
            _proto.gameObject.SetActive(false);
        }

        public WinTooltip GetTooltip(int index)
        {
            if (!_tooltips.TryGetValue(index, out var tooltip))
            {
                tooltip = Instantiate(_proto, transform);
                _tooltips[index] = tooltip;
            }

            return tooltip;
        }

        // Puts the tooltips in the order of their players.
        public void RefreshList()
        {
            var sibling = 0;
            foreach (var tooltip in _tooltips.OrderBy(pair => pair.Key).Select(pair => pair.Value))
            {
                tooltip.transform.SetSiblingIndex(sibling++);
            }
        }
    }
}
