/*
 * FM36 single values of a delivery, shown on A205: the age at programme start and the initial
 * funding line type.
 */
namespace DC.ILR.ReportService.Models.Fm36
{
    public class LearningDeliveryValues
    {
        public int? AgeAtProgStart { get; set; }

        public string LearnDelInitialFundLineType { get; set; }
    }
}
