/*
 * Pairs one rocket skin component kind with its list of sprites. The struct is serializable so
 * Unity can store it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SolreTec.RocketGame.Skin {
    [Serializable]
    public struct ComponentElements {
        public ComponentType Type;
        public List<Sprite> Sprites;
    }

    public enum ComponentType {
        Body,
        Nose,
        Decal,
        Flag,
        Logo,
        Window,
        LeftWing,
        RightWing,
    }
}
