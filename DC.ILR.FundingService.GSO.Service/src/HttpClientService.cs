/*
 * Sends authenticated GET requests and turns JSON responses into typed objects. GetAsync calls
 * GetDataAsync, which adds the subscription key and a fixed version header, sends the request
 * through the injected HttpClient, logs the outcome and returns the body text. GetAsync then
 * deserializes that text, or yields the type's default when it is null or whitespace.
 */
using System;
using System.Threading;
using System.Net.Http;
using System.Threading.Tasks;
using ESFA.DC.Serialization.Interfaces;
using DC.ILR.FundingService.GSO.Service.Interfaces;
using ESFA.DC.Logging.Interfaces;
using System.Net;

namespace DC.ILR.FundingService.GSO.Service
{
    public class HttpClientService : IHttpClientService
    {
        /// <summary>
        /// Header names sent with every request; the Version header always carries the value "1".
        /// </summary>
        private const string SubscriptionKey = "Ocp-Apim-Subscription-Key";
        private const string Version = "X-Version";

        private readonly ILogger _logger;
        private readonly HttpClient _httpClient;
        private readonly IJsonSerializationService _jsonSerializationService;

        public HttpClientService(IJsonSerializationService jsonSerializationService, HttpClient httpClient, ILogger logger)
        {
            _jsonSerializationService = jsonSerializationService;
            _httpClient = httpClient;
            _logger = logger;
        }

        public async Task<T> GetAsync<T>(string url, string subscriptionKey, CancellationToken cancellationToken)
        {
            var responseData = await GetDataAsync(url, subscriptionKey, cancellationToken);

            return !string.IsNullOrWhiteSpace(responseData) ? _jsonSerializationService.Deserialize<T>(responseData) : default(T);
        }

        private async Task<string> GetDataAsync(string url, string subscriptionKey, CancellationToken cancellationToken)
        {
            using (var httpRequestMessage = new HttpRequestMessage(HttpMethod.Get, new Uri(url)))
            {
                httpRequestMessage.Headers.Add(SubscriptionKey, subscriptionKey);
                httpRequestMessage.Headers.Add(Version, "1");
                var response = await _httpClient.SendAsync(httpRequestMessage, cancellationToken);

                // A failure is logged here first, then EnsureSuccessStatusCode throws, so a 404 or
                // 500 is both recorded and propagated to the caller.
                if (!response.IsSuccessStatusCode)
                {
                    _logger.LogError($"External API call unsuccessful - {response.StatusCode} response for url :{url}");
                }

                response.EnsureSuccessStatusCode();

                _logger.LogDebug($"External API call successful - {response.StatusCode} response for url :{url}");

                // A 204 No Content returns null without reading the body, which GetAsync turns
                // into default(T), for example null for a class type.
                return response.StatusCode == HttpStatusCode.NoContent ? null : await response.Content.ReadAsStringAsync();
            }
        }
    }
}
