/*
 * Downloads a logo sprite from the URL, passes it to ReplaceLogo and ignores failures.
 */
using System;
using UniRx;
using UnityEngine;

namespace SolreTec.Common.GameComponents.Logo
{
    public partial class LogoUpdater
    {
        protected virtual void UpdateLogo(string url)
        {
            // Drops the previous download so an older URL cannot replace the newer logo.
            _currentDownloadDisposable?.Dispose();
            _currentDownloadDisposable = Observable.FromCoroutine<Sprite>((observer, _) => DownloadImageFromURL(url, observer))
                .Subscribe(ReplaceLogo, _ => { });
        }
    }
}
