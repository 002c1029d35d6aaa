/*
 * FM35 single values of a delivery: the age at aim start and the funding line.
 */
namespace DC.ILR.ReportService.Models.Fm35
{
    public class LearningDeliveryValue
    {
        public int? AgeAimStart { get; set; }

        public string FundLine { get; set; }
    }
}
