using System.Collections.Generic;

namespace SolreTec.Common.SystemSrc
{
    // The framework's REST client under the name the auth service uses.
    public class RestApiService : org.ElvoMex.Internal.Http.RestApiService
    {
        public RestApiService(string baseUrl, Dictionary<string, string> headers) : base(baseUrl, headers)
        {
        }
    }
}
