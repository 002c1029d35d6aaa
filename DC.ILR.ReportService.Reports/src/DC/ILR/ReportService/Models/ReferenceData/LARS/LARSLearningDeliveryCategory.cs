/*
 * One category reference number attached to a reference learning aim.
 */
namespace DC.ILR.ReportService.Models.ReferenceData.LARS
{
    public class LARSLearningDeliveryCategory
    {
        public int CategoryRef { get; set; }
    }
}
