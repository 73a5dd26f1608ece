/*
 * Disposable contract that exposes Initialize and UpdateSkin, which takes an integer list of skin
 * parameters.
 */
using System;
using System.Collections.Generic;

namespace SolreTec.RocketGame.Skin {
    public interface ISkinBuilder : IDisposable {
        void Initialize();
        void UpdateSkin(IList<int> skinParams);
    }
}
