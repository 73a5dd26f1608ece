/*
 * Demo pool that keeps a list of TestDataLinked. After each edit (swapping two entries, shuffling,
 * adding or removing one) it passes the whole list to RefreshList, so the pooled items follow the
 * new order.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace org.ElvoMex.Tools.Lists
{
    public class TestItemsLinkedListPool : RectItemsLinkedListPool<TestLinkedItem, TestDataLinked>
    {
        private List<TestDataLinked> _data = new();

        /// <summary>
        /// Replaces the list with ten entries whose Ids are 0 to 9.
        /// </summary>
        private void Reinit() => _data = new List<TestDataLinked>
        {
            new(0),
            new(1),
            new(2),
            new(3),
            new(4),
            new(5),
            new(6),
            new(7),
            new(8),
            new(9)
        };

        private void RefreshThis()
        {
            RefreshList(_data);
        }

        private void ReplaceTwo()
        {
            // With fewer than two entries, the loop below could never find a second, different
            // index.
            if (_data.Count < 2)
                return;

            var id1 = Random.Range(0, _data.Count);
            int id2;

            do
            {
                id2 = Random.Range(0, _data.Count);
            } while (id1 == id2);

            (_data[id1], _data[id2]) = (_data[id2], _data[id1]);
            RefreshThis();
        }

        private void ReplaceRandomAll()
        {
            // Sorting by a random key per entry gives a shuffled order.
            _data = _data.OrderBy(r => Random.Range(0, 100000)).ToList();
            RefreshThis();
        }

        private void AddItem()
        {
            int randomData;

            // Retries until the Id is not in use, keeping Ids unique; TestLinkedItem.EqualsItem
            // matches items by Id.
            do
            {
                randomData = Random.Range(0, 10000);
            } while (_data.Any(d => d.Id == randomData));

            _data.Add(new TestDataLinked(randomData));
            RefreshThis();
        }

        private void RemoveItem()
        {
            _data.RemoveAt(Random.Range(0, _data.Count));
            RefreshThis();
        }
    }
}
