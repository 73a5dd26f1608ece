using System;
using UnityEngine;

namespace org.ElvoMex.Tools.CustomPlatform
{
    // One object per build platform; Obj is the one of the platform this build is for.
    [Serializable]
    public class PlatformEntity<TDesktop, TWeb, THp, TInterface>
        where TDesktop : TInterface
        where TWeb : TInterface
        where THp : TInterface
    {
        [SerializeField] private TDesktop _desktop;
        [SerializeField] private TWeb _web;
        [SerializeField] private THp _hp;

#if UNITY_WEBGL
        public TInterface Obj => _web;
#else
        public TInterface Obj => _desktop;
#endif
    }
}
