/*
 * Serializable min/max box that returns uniformly random vectors or single components, computing
 * each axis as min + Random.value * (max - min).
 */
using System;
using UnityEngine;

namespace RocketGame.Tools
{
    [Serializable]
    public class RandomVector3
    {
        public Vector3 min;
        public Vector3 max;

        public Vector3 GetRandom()
        {
            // Each axis draws its own Random.value, so the axes are independent; for example,
            // min.x 2, max.x 6 and a value of 0.25 give 3. If min exceeds max, the result still
            // lies between them.
            return new Vector3(
                min.x + UnityEngine.Random.value * (max.x - min.x),
                min.y + UnityEngine.Random.value * (max.y - min.y),
                min.z + UnityEngine.Random.value * (max.z - min.z));
        }
        
        public float GetRandomX()
        {
            return min.x + UnityEngine.Random.value * (max.x - min.x);
        }
        
        public float GetRandomY()
        {
            return min.y + UnityEngine.Random.value * (max.y - min.y);
        }
        
        public float GetRandomZ()
        {
            return min.z + UnityEngine.Random.value * (max.z - min.z);
        }
    }
}
