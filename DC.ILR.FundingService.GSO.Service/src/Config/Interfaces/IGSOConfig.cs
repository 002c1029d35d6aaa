namespace DC.ILR.FundingService.Config.Interfaces
{
    /// <summary>
    /// Settings of the short-course earnings API.
    /// </summary>
    public interface IGSOConfig
    {
        string GSOEarningsApiUrl { get; }

        int GSOEarningsApiPageSize { get; }

        string GSOEarningsApiSubscriptionKey { get; }
    }
}
