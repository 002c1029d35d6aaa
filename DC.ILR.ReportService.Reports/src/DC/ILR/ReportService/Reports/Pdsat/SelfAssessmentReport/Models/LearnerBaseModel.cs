/*
 * Learner identity fields shared by every row model; ULN is a non-nullable long, so an unset one
 * reads 0.
 */
namespace DC.ILR.ReportService.Reports.Pdsat.SelfAssessmentReport.Models
{
    public class LearnerBaseModel
    {
        public string LearnRefNumber { get; set;}

        public long ULN { get; set;}

        public string FamilyName { get; set;}

        public string GivenNames { get; set;}

        public string DateOfBirth { get; set;}

        public string PostcodePrior { get; set;}
    }
}
