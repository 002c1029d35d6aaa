/*
 * A Learner from the Pdsat models plus integer MatchId and DuplicateType values.
 */
using DC.ILR.ReportService.Models.Pdsat;

namespace DC.ILR.ReportService.Reports.Pdsat.SelfAssessmentReport.Models
{
    public class LearnerMatch : Learner
    {
        public int MatchId { get; set; }

        public int DuplicateType { get; set; }
    }
}
