/*
 * Collects short-course earnings for one provider from a paged external API into a single
 * GSOGlobal. GetFundingOutputAsync builds the base URL from configuration and fetches page one. It
 * then requests each remaining page up to TotalPages and appends their learners to the first
 * page's list. Every page request goes through GetEarningsAsync, which runs the HTTP call under
 * the injected async policy. Any exception is logged and rethrown.
 */
using DC.ILR.FundingService.Config.Interfaces;
using DC.ILR.FundingService.GSO.FundingOutput.Model.Output;
using DC.ILR.FundingService.GSO.Service.Interfaces;
using ESFA.DC.Logging.Interfaces;
using Polly;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace DC.ILR.FundingService.GSO.Service.Output
{
    public class FundingOutputService : IOutputService
    {
        private readonly IAsyncPolicy _retryPolicy;
        private readonly IHttpClientService _httpClientService;
        private readonly ILogger _logger;
        private readonly IGSOConfig _apiSettings;

        public FundingOutputService(IAsyncPolicy retryPolicy, IHttpClientService httpClientService, ILogger logger, IGSOConfig apiSettings)
        {
            _retryPolicy = retryPolicy;
            _httpClientService = httpClientService;
            _logger = logger;
            _apiSettings = apiSettings;
        }

        public async Task<GSOGlobal> GetFundingOutputAsync(int ukprn, string collectionYear, int collectionPeriod, CancellationToken cancellationToken)
        {
            GSOGlobal earnings;

            try
            {
                string url = $"{_apiSettings.GSOEarningsApiUrl}/{ukprn}/shortCourses/earnings?academicYear={collectionYear}&collectionPeriod={collectionPeriod}";

                _logger.LogDebug("Get short courses earnings API being called for url: " + url);

                // The first page is fetched on its own because it supplies TotalPages for the
                // rest; no content gives an empty result.
                earnings = await GetEarningsAsync(url + "&page=1&pageSize=" + _apiSettings.GSOEarningsApiPageSize, cancellationToken) ?? new GSOGlobal();
                // UKPRN comes from the argument, so it is set even when the API returned no
                // content.
                earnings.UKPRN = ukprn;

                // Later pages are fetched only when page one has learners; with TotalPages of 3,
                // pages 2 and 3 are requested and their learners are appended to page one's list.
                if (earnings.Learners != null && earnings.Learners.Count > 0)
                {
                    if (earnings.TotalPages > 1)
                    {
                        for (int i = 2; i <= earnings.TotalPages; i++)
                        {
                            GSOGlobal nextPageResult = await GetEarningsAsync($"{url}&page={i}&pageSize={_apiSettings.GSOEarningsApiPageSize}", cancellationToken);
                            // A page that returns no content or no learners is skipped rather than
                            // failing the merge.
                            if (nextPageResult?.Learners != null)
                            {
                                earnings.Learners.AddRange(nextPageResult.Learners);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.LogError("Getting short courses earnings API call failed - " + ex.Message, ex);
                throw;
            }

            return earnings;
        }

        private async Task<GSOGlobal> GetEarningsAsync(string url, CancellationToken cancellationToken)
        {
            GSOGlobal earnings = new GSOGlobal();
            // The injected policy decides whether a failed call is retried. The assignment inside
            // the delegate keeps the result of the run that completes, and that result is null
            // when the client returns default.
            await _retryPolicy.ExecuteAsync(async () =>
            {
                earnings = await _httpClientService.GetAsync<GSOGlobal>(url, _apiSettings.GSOEarningsApiSubscriptionKey, cancellationToken);
            });
            return earnings;
        }
    }
}
