/*
 * Holds the version string of the loaded LARS reference data.
 */
namespace DC.ILR.ReportService.Models.ReferenceData
{
    public class LarsVersion
    {
        public string Version { get; set; }
    }
}
