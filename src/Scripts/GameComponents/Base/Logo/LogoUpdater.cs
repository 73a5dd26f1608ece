/*
 * Keeps the shared model value GameLogoSprite in step with the LogoUrl setting. OnLogoUrlChanged
 * runs once at start and again on each bound notification, and compares the setting with the last
 * URL it saw. An empty URL cancels any download, destroys the sprite and publishes null. A new URL
 * goes to UpdateLogo. DownloadImageFromURL turns a fetched image into a sprite and hands it to an
 * observer. ReplaceLogo publishes a sprite. The component owns each sprite and its texture, and
 * destroys both when the sprite is replaced or the component is destroyed.
 */
using System;
using System.Collections;
using org.ElvoMex.Core;
using org.ElvoMex.Internal.Transports;
using SolreTec.Common.Tools;
using UnityEngine;
using UnityEngine.Networking;

namespace SolreTec.Common.GameComponents.Logo
{
    public partial class LogoUpdater : Binder
    {
        private Sprite _cachedLogo;
        private IDisposable _currentDownloadDisposable;
        private Sprite _currentSprite;
        private string _lastUrl;

        private string LogoUrl => Settings.Model.GetString("LogoUrl");

        public LogoUpdater()
        {
            AddStart(StateThis);
            AddDestroy(DestroyThis);
        }

        private void StateThis()
        {
            // Runs once straight away, so the current setting applies before any change
            // notification arrives.
            OnLogoUrlChanged();

            AutoBind(nameof(OnLogoUrlChanged), OnLogoUrlChanged);
        }

        private void DestroyThis()
        {
            // The model value is cleared before the sprite below is destroyed, so nothing still
            // points at it.
            Model.Set("GameLogoSprite", null);
            _currentDownloadDisposable?.Dispose();
            DestroyCurrentSprite();
        }

        private void OnLogoUrlChanged()
        {
            var url = LogoUrl;

            if (string.IsNullOrEmpty(url))
            {
                // The empty value is remembered, so any later non-empty URL counts as new and is
                // downloaded.
                _lastUrl = url;
                _currentDownloadDisposable?.Dispose();
                DestroyCurrentSprite();
                SetLogo(null);
                return;
            }

            // The same non-empty URL as last time does nothing, so repeated notifications don't
            // start the download again.
            if (_lastUrl == url)
                return;

            _lastUrl = url;
            UpdateLogo(url);
        }

        private void ReplaceLogo(Sprite newSprite)
        {
            DestroyCurrentSprite();
            _currentSprite = newSprite;
            SetLogo(_currentSprite);
        }

        private void DestroyCurrentSprite()
        {
            if (_currentSprite == null) return;

            // The texture is read before the sprite is destroyed, because it can't be reached
            // through the sprite afterwards.
            var tex = _currentSprite.texture;

            Destroy(_currentSprite);
            _currentSprite = null;

            if (tex != null)
                Destroy(tex);
        }

        private IEnumerator DownloadImageFromURL(string url, IObserver<Sprite> observer)
        {
            using var req = UnityWebRequestTexture.GetTexture(url);

            // The coroutine waits here until the request finishes. The using declaration disposes
            // the request when the coroutine ends.
            yield return req.SendWebRequest();

            if (req.result == UnityWebRequest.Result.Success)
            {
                var tex = DownloadHandlerTexture.GetContent(req);
                // The sprite covers the whole texture, with its pivot at the bottom-left corner.
                var newSprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), Vector2.zero);
                observer.OnNext(newSprite);
                observer.OnCompleted();
            }
            else
            {
                // On failure the observer gets OnError with the request's error text and never
                // receives a sprite.
                Debug.LogError(req.error);
                observer.OnError(new Exception(req.error));
            }
        }

        private void SetLogo(Sprite logoSprite)
        {
            Model.Set("GameLogoSprite", logoSprite);
        }
    }
}
