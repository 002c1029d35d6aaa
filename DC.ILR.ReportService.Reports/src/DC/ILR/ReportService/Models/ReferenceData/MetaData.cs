/*
 * Reference data metadata, holding the versions of the loaded sets.
 */
namespace DC.ILR.ReportService.Models.ReferenceData
{
    public class MetaData
    {
        public ReferenceDataVersion ReferenceDataVersions { get; set; }
    }
}
