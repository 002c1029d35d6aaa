/*
 * Settable holder of one run's provider, file, period and release details, filled by object
 * initializer and read through IReportServiceContext.
 */
using DC.ILR.ReportService.Service.Interface;

namespace DC.ILR.ReportService.Service
{
    public class ReportServiceContext : IReportServiceContext
    {
        public int Ukprn { get; set; }

        public string IlrReportingFilename { get; set; }

        public string LastIlrFileUpdate { get; set; }

        public int ReturnPeriod { get; set; }

        public string ServiceReleaseVersion { get; set; }
    }
}
