/*
 * Tests FundingOutputService paging through the short courses earnings API, and
 * HttpClientService's handling of responses, with no network. PageHandler answers each request
 * from a function of its page query value and records every request. Service wires both classes
 * with a page size of 2, a fixed subscription key and a Polly policy that retries an
 * HttpRequestException once, so a page that fails twice fails the whole call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using DC.ILR.FundingService.Config;
using DC.ILR.FundingService.GSO.FundingOutput.Model.Output;
using DC.ILR.FundingService.GSO.Service;
using DC.ILR.FundingService.GSO.Service.Output;
using ESFA.DC.Logging.Interfaces;
using ESFA.DC.Serialization.Json;
using Polly;
using Xunit;

namespace Tests
{
    public class FundingOutputServiceTests
    {
        private const string BaseUrl = "http://earnings.test/api";
        private const string Key = "key-1";

        [Fact]
        public async Task MergesEveryPageInPageOrder()
        {
            // Every page reports 3 total pages and two learners named after its page number, so
            // the merged list shows whether pages were read and joined in order.
            var handler = new PageHandler(page => Page(3, $"L{page}a", $"L{page}b"));

            var result = await Service(handler, new RecordingLogger()).GetFundingOutputAsync(10000001, "2627", 4, CancellationToken.None);

            Assert.Equal(10000001, result.UKPRN);
            Assert.Equal(new[] { "L1a", "L1b", "L2a", "L2b", "L3a", "L3b" }, result.Learners.Select(l => l.LearnRefNumber));
            // One request per page, 1 to 3, each carrying UKPRN, academic year, collection period,
            // the page number and the configured page size of 2.
            Assert.Equal(
                Enumerable.Range(1, 3).Select(p => $"{BaseUrl}/10000001/shortCourses/earnings?academicYear=2627&collectionPeriod=4&page={p}&pageSize=2"),
                handler.Requests.Select(r => r.RequestUri.ToString()));
            Assert.All(handler.Requests, r =>
            {
                Assert.Equal(Key, r.Headers.GetValues("Ocp-Apim-Subscription-Key").Single());
                Assert.Equal("1", r.Headers.GetValues("X-Version").Single());
            });
        }

        [Fact]
        public async Task ReadsOnlyTheFirstPageWhenItHoldsNoLearners()
        {
            // The first page claims 3 pages but holds no learners, and the service stops there
            // instead of asking for pages 2 and 3.
            var handler = new PageHandler(page => Page(3));

            var result = await Service(handler, new RecordingLogger()).GetFundingOutputAsync(10000001, "2627", 4, CancellationToken.None);

            Assert.Empty(result.Learners);
            Assert.Single(handler.Requests);
        }

        [Fact]
        public async Task AFirstPageWithNoContentGivesAnEmptyResult()
        {
            // A 204 on the first page reads as no data: the result keeps the UKPRN but leaves
            // Learners null rather than empty.
            var handler = new PageHandler(page => new HttpResponseMessage(HttpStatusCode.NoContent));

            var result = await Service(handler, new RecordingLogger()).GetFundingOutputAsync(10000001, "2627", 4, CancellationToken.None);

            Assert.Equal(10000001, result.UKPRN);
            Assert.Null(result.Learners);
        }

        [Fact]
        public async Task RetriesAPageThatFailsOnce()
        {
            var failed = false;
            // Page 2 answers 503 on its first request only; the single retry asks again, giving
            // three requests for two pages.
            var handler = new PageHandler(page =>
            {
                if (page == 2 && !failed)
                {
                    failed = true;
                    return new HttpResponseMessage(HttpStatusCode.ServiceUnavailable);
                }

                return Page(2, $"L{page}");
            });

            var result = await Service(handler, new RecordingLogger()).GetFundingOutputAsync(10000001, "2627", 4, CancellationToken.None);

            Assert.Equal(new[] { "L1", "L2" }, result.Learners.Select(l => l.LearnRefNumber));
            Assert.Equal(3, handler.Requests.Count);
        }

        [Fact]
        public async Task LogsAFailedStatusWithItsUrlAndThrows()
        {
            var logger = new RecordingLogger();
            var handler = new PageHandler(page => new HttpResponseMessage(HttpStatusCode.Unauthorized));

            // Every answer is 401, so the one retry fails too and the HttpRequestException reaches
            // the caller.
            await Assert.ThrowsAsync<HttpRequestException>(() => Service(handler, logger).GetFundingOutputAsync(10000001, "2627", 4, CancellationToken.None));

            // The logged errors must name both the status and the earnings URL, and some entry
            // must begin with the failure text.
            Assert.Contains(logger.Errors, e => e.Contains("Unauthorized") && e.Contains($"{BaseUrl}/10000001/shortCourses/earnings"));
            Assert.Contains(logger.Errors, e => e.StartsWith("Getting short courses earnings API call failed"));
        }

        /// <summary>
        /// GetAsync gives null for a 204 even when a body is present, and for a 200 whose body is
        /// only whitespace.
        /// </summary>
        [Theory]
        [InlineData(HttpStatusCode.NoContent, "{\"TotalPages\":1}")]
        [InlineData(HttpStatusCode.OK, " ")]
        public async Task AnEmptyBodyOrNoContentGivesNull(HttpStatusCode status, string body)
        {
            var handler = new PageHandler(page => new HttpResponseMessage(status) { Content = new StringContent(body) });
            var client = new HttpClientService(new JsonSerializationService(), new HttpClient(handler), new RecordingLogger());

            Assert.Null(await client.GetAsync<GSOGlobal>(BaseUrl + "?page=1", Key, CancellationToken.None));
        }

        private static FundingOutputService Service(PageHandler handler, ILogger logger)
        {
            var config = new GSOConfig { GSOEarningsApiUrl = BaseUrl, GSOEarningsApiPageSize = 2, GSOEarningsApiSubscriptionKey = Key };
            var httpClientService = new HttpClientService(new JsonSerializationService(), new HttpClient(handler), logger);
            return new FundingOutputService(Policy.Handle<HttpRequestException>().RetryAsync(1), httpClientService, logger, config);
        }

        private static HttpResponseMessage Page(int totalPages, params string[] learners)
        {
            // Camel-case names are written here; they bind because JsonSerializationService
            // matches property names case-insensitively.
            var json = "{\"totalPages\":" + totalPages + ",\"learners\":[" + string.Join(",", learners.Select(l => "{\"learnRefNumber\":\"" + l + "\"}")) + "]}";
            return new HttpResponseMessage(HttpStatusCode.OK) { Content = new StringContent(json) };
        }

        private sealed class PageHandler : HttpMessageHandler
        {
            private readonly Func<int, HttpResponseMessage> _answer;

            public PageHandler(Func<int, HttpResponseMessage> answer)
            {
                _answer = answer;
            }

            public List<HttpRequestMessage> Requests { get; } = new List<HttpRequestMessage>();

            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                Requests.Add(request);
                // The page number is read back from the query string so the answer function knows
                // which page was asked for; a URL without a page value throws here.
                var page = int.Parse(System.Web.HttpUtility.ParseQueryString(request.RequestUri.Query)["page"]);
                return Task.FromResult(_answer(page));
            }
        }
    }
}
