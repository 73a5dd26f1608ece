/*
 * Reads the web build's startup settings into the global model. Each value comes from the page URL
 * query first, then from a page-side parameter lookup, and otherwise from a hard-coded default.
 */
using org.ElvoMex.Core;
using org.ElvoMex.Core.Model;
using static org.ElvoMex.Core.Settings;
using org.ElvoMex.Tools;
using org.ElvoMex.Internal.Http;
using UnityEngine;

namespace SolreTec.WebInternal
{
    public class GalleNoTools
    {
        public static void LoadInfo()
        {
            GlobalModel.Set( "BillingName", GetParam( "BILLING_NAME", "billing_name", "demobill" ) );
            GlobalModel.Set( "Currency", GetParam( "CURRENCY", "currency", "FUN" ) );
            GlobalModel.Set( "ApiPath", GetParam( "API_PATH", "api_path", "v1/api" ) );
            GlobalModel.Set( "WsPrefix", GetParam( "WS_PREFIX", "ws_prefix", "" ) );
        }

        /// <summary>
        /// The first source that gives a non-empty value wins. For example, with no "currency"
        /// query field and no CURRENCY page value, the result is "FUN".
        /// </summary>
        public static string GetParam( string paramJsName, string paramQueryName, string defaultValue )
        {
            string value = WebUtils.ExtractField( Application.absoluteURL, paramQueryName );
            if ( string.IsNullOrEmpty( value ) )
            {
                value = WebUtils.GetParamValue( paramJsName );
                Log.Info( "GetParam from JS: " + paramJsName + "=" + value );
            }
            else Log.Info( "GetParam from query: " + paramQueryName + "=" + value );
            if ( string.IsNullOrEmpty( value ) )
            {
                value = defaultValue;
                Log.Info( "Set default param: " + paramJsName + "=" + value );
            }

            return value;
        }
    }
}
