using Microsoft.AspNetCore.Http;

namespace ZalreZa.Helpers
{
    /// <summary>
    /// Written for this build (no file held it): adds a response header, as the controllers that
    /// do not call Response.Headers.Append themselves expect.
    /// </summary>
    public static class HttpResponseHeaderHelper
    {
        public static void Append(IHeaderDictionary headers, string key, string value)
        {
            headers.Append(key, value);
        }
    }
}
