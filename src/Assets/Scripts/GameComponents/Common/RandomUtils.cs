/*
 * Returns true with roughly the given probability using Unity's Random.
 */
using UnityEngine;

namespace SolreTec.Common.Utils
{
    public static class RandomUtils
    {
        public static bool RandomBool(float probability = 0.5f)
        {
            return Random.Range(0f, 1f) < probability;
        }
    }
}
