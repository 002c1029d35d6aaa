/*
 * Header values shared by every report model here; the counts are non-nullable ints, so unset
 * counts read 0, not blank.
 */
namespace DC.ILR.ReportService.Reports.Pdsat.SelfAssessmentReport.Models
{
    public class HeaderModel
    {
        public string ProviderName { get; set;}

        public string Ukprn { get; set;}

        public string IlrFile { get; set;}

        public string LastIlrFileUpdate { get; set;}

        public string Year { get; set; }

        public int RecordCount { get; set;}

        public int LearnerCount { get; set;}
    }
}
