/*
 * Scrolls the material of the attached Image horizontally by _movingSpeedTexture UV units per
 * second; at 0.1, one full texture width passes every 10 seconds.
 */
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;

namespace SolreTec.Common.Tools
{
    /// <summary>
    /// For textures looped horizontal
    /// </summary>
    public class MovingTexture : MonoBehaviour
    {
        [SerializeField] private float _movingSpeedTexture = 0.1f;

        private Material _material;
        private Vector2 _offset;

        private void Awake()
        {
            _material = GetComponent<Image>().material;
        }

        private void Update()
        {
            _offset.x += _movingSpeedTexture * Time.deltaTime;
            _material.mainTextureOffset = _offset;
        }
    }
}
