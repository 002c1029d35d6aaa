using DC.ILR.FundingService.Config.Interfaces;

namespace DC.ILR.FundingService.Config
{
    /// <summary>
    /// Plain settings holder that a caller fills from its own configuration.
    /// </summary>
    public class GSOConfig : IGSOConfig
    {
        public string GSOEarningsApiUrl { get; set; }

        public int GSOEarningsApiPageSize { get; set; }

        public string GSOEarningsApiSubscriptionKey { get; set; }
    }
}
