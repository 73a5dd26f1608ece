/*
 * Serializable pairing of a ComponentType with an Image array, so Unity can store it in fields.
 */
using System;
using UnityEngine.UI;

namespace SolreTec.RocketGame.Skin {
    [Serializable]
    public struct RocketElements {
        public ComponentType Type;
        public Image[] Images;
    }
}
