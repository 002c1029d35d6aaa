/*
 * Holds one row of the A205 tab: learner identity, programme and standard, start and end dates
 * with outcome, two sets of employment status fields, and funding and earnings totals. It has no
 * aim sequence, title or level fields, and no payment breakdown other than the FM36 earnings.
 */
namespace DC.ILR.ReportService.Reports.Pdsat.SelfAssessmentReport.Models
{
    public class A205Model : LearnerBaseModel
    {
        public int? AgeAtProgrammeStart { get; set; }

        public string FundingLine { get; set; }

        public int? FundingModel { get; set; }

        public int? ProgrammeType { get; set; }

        public string LearningAimReference { get; set; }

        public int? ApprenticeshipStandardCode { get; set; }

        public string LearningStartDate { get; set; }

        public string LearningPlannedEndDate { get; set; }

        public string LearningActualEndDate { get; set; }

        public int? CompletionStatus { get; set; }

        public int? Outcome { get; set; }

        public int? WithdrawalReason { get; set; }

        public int? SubcontractedOrPartnershipUKPRN { get; set; }

        /// <summary>
        /// First employment set: a status, its date and four indicator or type codes, all nullable
        /// ints except the date string.
        /// </summary>
        public int? EmploymentStatus { get; set; }

        public string DateEmploymentStatusApplies { get; set; }

        public int? SelfEmploymentIndicator { get; set; }

        public int? EmploymentIntensityIndicator { get; set; }

        public int? BenefitStatusIndicator { get; set; }

        /// <summary>
        /// int? here, while A103Model holds OtherEmploymentType as a string.
        /// </summary>
        public int? OtherEmploymentType { get; set; }

        /// <summary>
        /// The second set mirrors the first field for field with a Subsequent prefix, so the two
        /// sets line up one to one.
        /// </summary>
        public int? SubsequentEmploymentStatus { get; set; }

        public string DateSubsequentEmploymentStatusApplies { get; set; }

        public int? SubsequentSelfEmploymentIndicator { get; set; }

        public int? SubsequentEmploymentIntensityIndicator { get; set; }

        public int? SubsequentBenefitStatusIndicator { get; set; }

        public int? SubsequentOtherEmploymentType { get; set; }

        /// <summary>
        /// TotalFunding and TotalFM36Earnings are carried as given; the model does not add up the
        /// components.
        /// </summary>
        public decimal? TotalFunding { get; set; }

        public decimal? FM36AppInstalments { get; set; }

        public decimal? FM36AppCompletion { get; set; }

        public decimal? FM36UpliftYoungApp { get; set; }

        public decimal? FM36AdditionalYoungApp { get; set; }

        public decimal? FM36AdditionalDisadvantage { get; set; }

        public decimal? FM36AdditionalCareLeaverBursary { get; set; }

        public decimal? TotalFM36Earnings { get; set; }

        public string ProviderSpecifiedLearnerMonitoringA { get; set; }

        public string ProviderSpecifiedLearnerMonitoringB { get; set; }

        public string ProviderSpecifiedDeliveryMonitoringA { get; set; }

        public string ProviderSpecifiedDeliveryMonitoringB { get; set; }

        public string ProviderSpecifiedDeliveryMonitoringC { get; set; }

        public string ProviderSpecifiedDeliveryMonitoringD { get; set; }

        public string SoftwareSupplierAimIdentifier { get; set; }
    }
}
