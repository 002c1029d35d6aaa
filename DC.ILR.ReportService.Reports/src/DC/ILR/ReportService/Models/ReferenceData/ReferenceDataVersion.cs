/*
 * Groups the reference data versions; only the LARS version is held.
 */
namespace DC.ILR.ReportService.Models.ReferenceData
{
    public class ReferenceDataVersion
    {
        public LarsVersion LarsVersion { get; set; }
    }
}
