/*
 * Declares an empty component that, through ExecuteInEditMode, also runs in the editor.
 */
using SolreTec.Plinko.Views;
using SolreTec.Plinko.Views.GridObjects;
using UnityEditor;
using UnityEngine;

namespace SolreTec.Plinko.Generator {
    [ExecuteInEditMode]
    public class NailsGeneratorTriangle : MonoBehaviour {
        
    }
}
