/*
 * Thin HTTP wrappers used by the Graph transport: a form-encoded POST for the token request, a
 * bearer-token POST for sendMail and a bearer-token GET for the user lookup. Each returns the
 * response body for both success and failure status codes, and returns an exception's message
 * instead of throwing. Callers must therefore inspect the text, for example for an "error" key, to
 * tell success from failure. Each call creates its own HttpClient.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace Pegasus.Opera3SE.ExternalMessaging
{
    static class RestHelpers
    {
        /// <summary>
        /// Posts form data with no extra headers; used for the client-credentials token request.
        /// </summary>
        internal static async Task<string> PostToHttp(string url, FormUrlEncodedContent content)
        {
            var client = new HttpClient();

            try
            {
                // Callers block on these tasks with GetResult or Result, so ConfigureAwait(false)
                // keeps this await from needing the caller's synchronization context.
                var result = await client.PostAsync(url, content).ConfigureAwait(false);

                if (result.IsSuccessStatusCode)
                {
                    return await result.Content.ReadAsStringAsync();
                }
                else
                {
                    result.Content.ReadAsStringAsync().ConfigureAwait(false).GetAwaiter().GetResult();
                    return await result.Content.ReadAsStringAsync();
                }

            }
            catch(System.Exception ex)
            {
                // A thrown exception, such as a connection failure, comes back as plain message
                // text rather than JSON.
                return ex.Message;
            }
        }

        /// <summary>
        /// Clears the default headers, asks for a JSON reply and sends the token as a Bearer
        /// Authorization header. The body keeps the content type set on the StringContent.
        /// </summary>
        internal static async Task<string> PostToHttp(string url, StringContent content, string accessToken)
        {
            var client = new HttpClient();
            client.DefaultRequestHeaders.Clear();

            // Define request data format
            client.DefaultRequestHeaders.Accept.Clear();
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);

            try
            {
                var result = await client.PostAsync(url, content).ConfigureAwait(false);

                if (result.IsSuccessStatusCode)
                {
                    return await result.Content.ReadAsStringAsync();
                }
                else
                {
                    result.Content.ReadAsStringAsync().ConfigureAwait(false).GetAwaiter().GetResult();
                    return await result.Content.ReadAsStringAsync();
                }

            }
            catch(System.Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Bearer-token GET that asks for JSON; used to resolve a sender address to a Graph user
        /// id.
        /// </summary>
        internal static async Task<string> GetFromHttp(string url, string accessToken)
        {
            var client = new HttpClient();

            try
            {
                // Define request authorization
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);

                // Define request data format
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                var result = await client.GetAsync(url).ConfigureAwait(false);
                
                if (result.IsSuccessStatusCode)
                {
                    return await result.Content.ReadAsStringAsync();
                }
                else
                {
                    result.Content.ReadAsStringAsync().ConfigureAwait(false).GetAwaiter().GetResult();
                    return await result.Content.ReadAsStringAsync();
                }

            }
            catch (System.Exception ex)
            {
                return ex.Message;
            }
        }

    }
}
