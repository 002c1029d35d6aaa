/*
 * Pairs a learning aim reference with one HeCoS code number.
 */
namespace DC.ILR.ReportService.Models.ReferenceData.LARS
{
    public class LARSHeCoS
    {
        public string LearnAimRef { get; set; }

        public int HeCoSCode { get; set; }
    }
}
