/*
 * A provider's UKPRN and name; A205ModelBuilder looks up the name by UKPRN.
 */
namespace DC.ILR.ReportService.Models.ReferenceData.Organisations
{
    public class Organisation
    {
        public int UKPRN { get; set; }

        public string Name { get; set; }
    }
}
