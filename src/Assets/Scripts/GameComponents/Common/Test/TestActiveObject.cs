/*
 * Registers its GameObject with the TestActiveObjectsService singleton on Start.
 */
using UnityEngine;

namespace SolreTec.Common.Test
{
    public class TestActiveObject : MonoBehaviour
    {
        private void Start()
        {
            TestActiveObjectsService.Instance.AddObject(gameObject);
        }
    }
}
