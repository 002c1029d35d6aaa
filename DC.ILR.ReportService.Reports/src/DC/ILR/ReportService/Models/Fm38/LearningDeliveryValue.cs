/*
 * FM38 single values of a delivery: the age at aim start and the funding line.
 */
namespace DC.ILR.ReportService.Models.Fm38
{
    public class LearningDeliveryValue
    {
        public int? AgeAimStart { get; set; }

        public string FundLine { get; set; }
    }
}
