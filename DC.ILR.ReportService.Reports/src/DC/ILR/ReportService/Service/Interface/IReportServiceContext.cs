namespace DC.ILR.ReportService.Service.Interface
{
    /// <summary>
    /// The provider and file a report run is for.
    /// </summary>
    public interface IReportServiceContext
    {
        int Ukprn { get; }

        string IlrReportingFilename { get; }

        string LastIlrFileUpdate { get; }

        int ReturnPeriod { get; }

        string ServiceReleaseVersion { get; }
    }
}
