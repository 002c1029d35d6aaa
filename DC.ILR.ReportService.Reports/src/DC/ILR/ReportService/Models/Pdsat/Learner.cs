/*
 * Flattened learner record for the self-assessment report, with the address lines and two provider
 * monitoring values held as plain strings. DateOfBirth is a nullable DateOnly, so it carries no
 * time of day, unlike DateOfBirthNullable on ILearner.
 */
using System;

namespace DC.ILR.ReportService.Models.Pdsat
{
    public class Learner
    {
        public string LearnRefNumber { get; set; }

        public string PrevLearnRefNumber { get; set; }

        public long ULN { get; set; }

        public string FamilyName { get; set; }

        public string GivenNames { get; set; }

        public DateOnly? DateOfBirth { get; set; }

        public string Sex { get; set; }

        public string AddressLine1 { get; set; }

        public string AddressLine2 { get; set; }

        public string AddressLine3 { get; set; }

        public string AddressLine4 { get; set; }

        public string PostcodePrior { get; set; }

        public string NINumber { get; set; }

        public string ProviderSpecifiedLearnerMonitoringA { get; set; }

        public string ProviderSpecifiedLearnerMonitoringB { get; set; }
    }
}
