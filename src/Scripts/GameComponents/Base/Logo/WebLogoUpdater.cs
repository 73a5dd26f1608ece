/*
 * Points a logo URL at the service's own logo endpoint before the base download runs. For example,
 * a URL ending in logo_id=42 becomes the base URL followed by /pilot/logo?logo_id=42.
 */
using System;
using org.ElvoMex.Internal.Transports;
using UnityEngine;

namespace SolreTec.Common.GameComponents.Logo
{
    public class WebLogoUpdater : LogoUpdater
    {
        private const string LogoId = "logo_id";
        private const string LogoPath = "pilot/logo";

        protected override void UpdateLogo(string url)
        {
            // Keeps everything after the first logo_id=, including any parameters that follow it.
            var id = url.Split(LogoId + "=")[1];
            var link = WebHelper.GetBaseUrl() + "/" + LogoPath + "?" + LogoId + "=" + id;
            
            base.UpdateLogo(link);
        }
    }
}
