/*
 * Shows a referral QR code while a referrer id is set and no block flag is on. A change to the
 * referrer id or to any of the three block flags runs OnHomePlayUrlChanged. That method either
 * hides the content or, when the id has changed, generates a new code. A change to the URL setting
 * regenerates the code only while a code is active. The code holds a base URL, taken from the
 * global HomePlayUrl setting or a built-in fallback, followed by the referrer id. The texture is
 * reused between generations and destroyed with the component.
 */
using org.ElvoMex.Core;
using org.ElvoMex.Tools;
using SolreTec.Common.Tools;
using UnityEngine;
using UnityEngine.UI;

namespace SolreTec.Common.GameComponents.HomePlay
{
    public class HomePlayBanner : Binder
    {
        private const string HomePlayUrl = "https://qr.referral-landing.example/?referrer=";

        [SerializeField] private GameObject _homePlayContent;
        [SerializeField] private RawImage _rawImageQr;

        private Texture2D _qrTex;
        private string _lastQrCodeAddress;
        private long _lastReferrerId = -1;

        /// <summary>
        /// True only while the content is visible and a code has been generated. Together with
        /// _lastReferrerId, it lets repeated notifications for the same id skip regeneration.
        /// </summary>
        private bool _qrIsActive;

        protected override void BindOnStart()
        {
            base.BindOnStart();

            AutoBind(Constants.OnChanged("HomePlayReferrerId"), OnHomePlayUrlChanged);
            AutoBind(Constants.OnChanged("HomePlayQrBlock"), OnHomePlayUrlChanged);
            AutoBind(Constants.OnChanged("IsLightBlockHomePlay"), OnHomePlayUrlChanged);
            AutoBind(Constants.OnChanged("IsHardBlockHomePlay"), OnHomePlayUrlChanged);
            AutoBind(Constants.OnChanged("HomePlayUrl"), OnRegenerateQrChanged);
            // Runs once at bind time, so the banner shows the current state before any change
            // arrives.
            OnHomePlayUrlChanged();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            if (_qrTex != null)
            {
                // The banner owns the QR texture, so it is destroyed here with the component.
                Destroy(_qrTex);
                _qrTex = null;
            }
        }

        private void OnHomePlayUrlChanged()
        {
            var referrerId = Model.GetLong("HomePlayReferrerId");

            // A zero id or any block flag hides the content.
            if (referrerId == 0 ||
                Model.GetBool("HomePlayQrBlock") ||
                Model.GetBool("IsLightBlockHomePlay") ||
                Model.GetBool("IsHardBlockHomePlay"))
            {
                _homePlayContent.SetActive(false);
                // Hiding records the id and clears the active flag, so showing again calls
                // GenerateQr. GenerateQr still skips the work if the address has not changed.
                _lastReferrerId = referrerId;
                _qrIsActive = false;
                return;
            }
            
            _homePlayContent.SetActive(true);

            if (_lastReferrerId == referrerId && _qrIsActive)
                return;

            _lastReferrerId = referrerId;
            _qrIsActive = true;
            GenerateQr(_lastReferrerId);
        }

        private void OnRegenerateQrChanged()
        {
            if (_qrIsActive)
            {
                GenerateQr(_lastReferrerId);
            }
        }

        private void GenerateQr(long referrerId)
        {
            var url = HomePlayUrl;
            var urlSetting = Settings.GlobalModel.GetString("HomePlayUrl");
            if (!string.IsNullOrEmpty(urlSetting))
            {
                url = urlSetting;
            }
            // For example, referrer id 1234 gives the base URL followed by 1234.
            var qrCodeAdress = url + $"{referrerId}";

            // The texture is rebuilt only when the encoded text changes.
            if (qrCodeAdress == _lastQrCodeAddress)
                return;

            // The code is generated at 256 × 256. The previous texture is passed in and the
            // returned texture is kept as the current one.
            _qrTex = QrCodeUtils.GenerateQRCode(qrCodeAdress, 256, 256, _qrTex);
            _rawImageQr.texture = _qrTex;
            QrCodeUtils.FitWithParent(_rawImageQr);
            _lastQrCodeAddress = qrCodeAdress;
        }
    }
}
