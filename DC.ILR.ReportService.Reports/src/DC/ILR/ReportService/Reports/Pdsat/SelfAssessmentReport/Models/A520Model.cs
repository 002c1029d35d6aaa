/*
 * Holds one row of the A520 tab: learner identity plus one aim's funding source, line and model,
 * dates, outcome, payment breakdown, FM36 earnings and monitoring codes. Its fields track
 * A505Model's closely but drop the restart indicator, durations, delivery postcode, enhanced
 * funding eligibility and LDM.
 */
namespace DC.ILR.ReportService.Reports.Pdsat.SelfAssessmentReport.Models
{
    public class A520Model : LearnerBaseModel
    {
        public int? AgeAtProgrammeStart { get; set; }

        public int? AgeAtAimStart { get; set; }

        /// <summary>
        /// int? here, while A101Model and A505Model hold SourceOfFunding as a string.
        /// </summary>
        public int? SourceOfFunding { get; set; }

        public string FundingLine { get; set; }

        /// <summary>
        /// A string here, while A205Model and A505Model hold FundingModel as int?, so mapping code
        /// shared with them needs a conversion.
        /// </summary>
        public string FundingModel { get; set; }

        public int? ProgrammeType { get; set; }

        public int? AimType { get; set; }

        public int? AimSequenceNumber { get; set; }

        public string LearningAimReference { get; set; }

        public string LearningAimTitle { get; set; }

        public string AimLevel { get; set; }

        /// <summary>
        /// A single nullable int; A520Model has no PriorLevelOnEnrolment field alongside it.
        /// </summary>
        public int? FundingAdjustedPriorLevel { get; set; }

        public string LearningStartDate { get; set; }

        public string LearningPlannedEndDate { get; set; }

        public string LearningActualEndDate { get; set; }

        public int? CompletionStatus { get; set; }

        public int? Outcome { get; set; }

        public int? WithdrawalReason { get; set; }

        public int? SubcontractedOrPartnershipUKPRN { get; set; }

        public string FullOrCoFundingIndicator { get; set; }

        public decimal? OnProgrammePayments { get; set; }

        public decimal? CompletionPayment { get; set; }

        public decimal? AchievementPayment { get; set; }

        public decimal? BalancingPayment { get; set; }

        public decimal? EmploymentOutcomePayment { get; set; }

        public decimal? LearningSupportPayments { get; set; }

        /// <summary>
        /// Carried as supplied; neither total in this model is computed from the components around
        /// it.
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
    }
}
