/*
 * Extension helpers for Unity random picks: uniform, weighted by value, by index or by a weight
 * list, plus null-or-empty checks, ordered list comparison and in-place shuffling. Shuffle draws
 * from one shared System.Random; every other random pick draws from UnityEngine.Random.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace SolreTec.Common.Utils
{
    public static class CollectionUtils
    {
        /// <summary>
        /// Range with int bounds excludes the maximum, so the index falls in [0, Count). When
        /// remove is true, the picked element is also taken out of the list.
        /// </summary>
        public static T RandomElement<T>(this IList<T> list, bool remove = false)
        {
            if (list.Count == 0)
            {
                return default;
            }

            var randomIndex = UnityEngine.Random.Range(0, list.Count);
            var randomValue = list[randomIndex];
            
            if (remove)
            {
                list.RemoveAt(randomIndex);
            }

            return randomValue;
        }
        
        /// <summary>
        /// The sequence is walked up to three times: Any, Count, then ElementAtOrDefault.
        /// </summary>
        public static T RandomElement<T>(this IEnumerable<T> enumerable)
        {
            if (!enumerable.Any())
            {
                return default;
            }

            var randomIndex = UnityEngine.Random.Range(0, enumerable.Count());
            return enumerable.ElementAtOrDefault(randomIndex);
        }

        /// <summary>
        /// Weights are computed once into an array, then a draw in [0, total] is matched against
        /// running sums. With weights 1 and 3 and a draw of 2.0, the sum 1 is below it and the sum
        /// 4 reaches it, so the second item is returned. An empty sequence returns default.
        /// </summary>
        public static T RandomElementByWeight<T>(this IEnumerable<T> sequence, Func<T, float> weightSelector)
        {
            var weightedItems = sequence.Select(weightedItem => new
            {
                Value = weightedItem,
                Weight = weightSelector(weightedItem)
            }).ToArray();

            var totalWeight = weightedItems.Sum(x => x.Weight);

            var randomNumber = UnityEngine.Random.value * totalWeight;

            var previousWeight = 0f;
            foreach (var weightedItem in weightedItems)
            {
                previousWeight += weightedItem.Weight;
                if (previousWeight >= randomNumber)
                {
                    return weightedItem.Value;
                }
            }

            return default;
        }

        /// <summary>
        /// weightSelector receives an index, not an element, and is called twice per index. If
        /// subtraction never reaches zero, the last index is returned, which is -1 for an empty
        /// list.
        /// </summary>
        public static int RandomIndexByWeight<T>(this IList<T> array, Func<int, float> weightSelector)
        {
            float totalWeight = 0;

            var numElements = array.Count;

            for (int i = 0; i < numElements; i++)
            {
                totalWeight += weightSelector(i);
            }

            float randomNumber = UnityEngine.Random.value * totalWeight;

            for (int i = 0; i < numElements; i++)
            {
                randomNumber -= weightSelector(i);
                if (randomNumber <= 0)
                {
                    return i;
                }
            }
            // Safety valve
            return numElements - 1;
        }

        public static bool IsNullOrEmpty<T>(this IEnumerable<T> enumerable)
        {
            return enumerable == null || enumerable.Any() == false;
        }

        /// <summary>
        /// Compares position by position, so order matters. Two nulls at the same index count as
        /// equal. Other elements are compared with Equals.
        /// </summary>
        public static bool IsSameMembers<T>(this IReadOnlyList<T> first, IReadOnlyList<T> second)
        {
            if (first == null && second == null)
            {
                return true;
            }

            if (first == null || second == null)
            {
                return false;
            }

            if (first.Count != second.Count)
            {
                return false;
            }

            for (var i = 0; i < first.Count; i++)
            {
                if (first[i] == null && second[i] == null)
                {
                    continue;
                }
                
                if (first[i] == null || second[i] == null)
                {
                    return false;
                }
                
                if (!first[i].Equals(second[i]))
                {
                    return false;
                }
            }

            return true;
        }
        
        /// <summary>
        /// An empty list returns 0. Range with float bounds can return either end. With weights [2,
        /// 1] and a draw of 2.5, the first subtraction leaves 0.5 and the second leaves -0.5, so
        /// index 1 is returned.
        /// </summary>
        public static int RandomIndexByWeight(this IReadOnlyList<float> weightsList)
        {
            var weightsListCount = weightsList.Count;
            if (weightsListCount == 0)
            {
                return 0;
            }
            
            float totalWeight = 0;
            for (var i = 0; i < weightsListCount; i++)
            {
                totalWeight += weightsList[i];
            }
            
            var randomWeightValue = UnityEngine.Random.Range(0, totalWeight);
            for (var i = 0; i < weightsListCount; i++)
            {
                randomWeightValue -= weightsList[i];
                if (randomWeightValue <= 0)
                {
                    return i;
                }
            }
            // Safety
            return weightsListCount - 1;
        }
        
        public static int RandomIndexByWeight(this IReadOnlyList<int> weightsList)
        {
            var weightsListCount = weightsList.Count;
            if (weightsListCount == 0)
            {
                return 0;
            }
            
            var totalWeight = 0;
            for (var i = 0; i < weightsListCount; i++)
            {
                totalWeight += weightsList[i];
            }
            
            // The int overload of Range excludes totalWeight, so the draw lies in [0, total-1].
            // The strict < 0 test maps draws evenly: for [2, 1], draws 0 and 1 give index 0 and
            // draw 2 gives index 1.
            var randomWeightValue = UnityEngine.Random.Range(0, totalWeight);
            for (var i = 0; i < weightsListCount; i++)
            {
                randomWeightValue -= weightsList[i];
                if (randomWeightValue < 0)
                {
                    return i;
                }
            }
            // Safety
            return weightsListCount - 1;
        }
        
        private static readonly System.Random _random = new System.Random();
        /// <summary>
        /// Fisher–Yates shuffle: walks n down from the end and swaps each slot with a random index
        /// in [0, n].
        /// </summary>
        public static void Shuffle<T>(this IList<T> list)
        {
            int n = list.Count;
            while (n > 1)
            {
                n--;
                int k = _random.Next(n + 1);
                (list[k], list[n]) = (list[n], list[k]);
            }
        }
    }
}
