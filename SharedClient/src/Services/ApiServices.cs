/*
 * Sends GET requests to the fixed API root and turns JSON bodies into the caller's type with
 * Newtonsoft.Json; pages call Get with a relative path and query.
 */
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using SharedClient.Constants;

namespace SharedClient.Services
{
    /// <summary>
    /// Thin GET wrapper; each page creates its own instance, and all instances share one HttpClient.
    /// </summary>
    public class ApiServices
    {

        private static HttpClient httpClient;

        public ApiServices()
        {
            // ??= builds the client only when none exists yet, so the first constructor call
            // creates it and later instances reuse it.
            httpClient ??= new HttpClient();
        }
        public async Task<T> Get<T>(string methodName)
        {
            try
            {
                // Plain concatenation, so the root must end in '/' and paths must not start with
                // one.
                var uri = new Uri(string.Format("{0}{1}", AppConstants.BaseAddress, methodName));
                using var response = await httpClient.GetAsync(uri);
                if (response.IsSuccessStatusCode)
                {
                    var content = await response.Content.ReadAsStringAsync();
                    return JsonConvert.DeserializeObject<T>(content);
                }
                else
                {
                    // Non-success statuses and thrown exceptions take the same fallback;
                    // exceptions are only written to the console.
                    return JsonConvert.DeserializeObject<T>(string.Empty);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return JsonConvert.DeserializeObject<T>(string.Empty);
            }

        }
    }

}
