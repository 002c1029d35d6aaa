/*
 * Contract for fetching a URL with a subscription key and receiving a deserialized T.
 */
using System.Threading;
using System.Threading.Tasks;

namespace DC.ILR.FundingService.GSO.Service.Interfaces
{
    public interface IHttpClientService
    {
        Task<T> GetAsync<T>(string url, string subscriptionKey, CancellationToken cancellationToken);
    }
}
