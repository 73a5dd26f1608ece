/*
 * Writes the value of Cfg.GetCorrectVersion into the assigned text once, at Start.
 */
using TMPro;
using UnityEngine;

namespace SolreTec.Common.Tools
{
    public class PrintVersion : MonoBehaviour
    {
        [SerializeField] private TMP_Text _text;
        private void Start()
        {
            _text.text = Cfg.GetCorrectVersion();
        }
    }
}
