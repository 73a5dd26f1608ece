using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace FruitSlots._SRC.Field
{
    // The lucky stars: a free one (not flying) is used again, else a new one is made from the prototype.
    public class ReelsLuckyStarPool : MonoBehaviour
    {
        [SerializeField] private ReelsLuckyStar _proto;

        private readonly List<ReelsLuckyStar> _items = new List<ReelsLuckyStar>();

        private void Awake()
        {
            _proto.gameObject.SetActive(false);
        }

        public ReelsLuckyStar GetItem()
        {
            var item = _items.FirstOrDefault(star => !star.gameObject.activeSelf);
            if (item == null)
            {
                item = Instantiate(_proto, transform);
                _items.Add(item);
            }

            return item;
        }
    }
}
