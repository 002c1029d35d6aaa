/*
 * Holds one row of the A505 tab: learner identity plus one aim's funding source, line and model,
 * dates with planned and actual durations, outcome, payment breakdown, FM36 earnings and
 * monitoring codes. It carries the funding payments and the FM36 earnings blocks side by side, and
 * has no software supplier aim identifier.
 */
namespace DC.ILR.ReportService.Reports.Pdsat.SelfAssessmentReport.Models
{
    public class A505Model : LearnerBaseModel
    {
        public int? AgeAtProgrammeStart { get; set;}

        public int? AgeAtAimStart { get; set;}

        public string SourceOfFunding { get; set;}

        public string FundingLine { get; set;}

        /// <summary>
        /// int? here, while A520Model holds FundingModel as a string.
        /// </summary>
        public int? FundingModel { get; set; }

        public int? ProgrammeType { get; set;}

        public int? AimType { get; set;}

        public int? AimSequenceNumber { get; set;}

        public string LearningAimReference { get; set;}

        public string LearningAimTitle { get; set;}

        public string AimLevel { get; set;}

        public string RestartIndicator { get; set;}

        public int? FundingAdjustedPriorLevel { get; set;}

        public string LearningStartDate { get; set;}

        public string LearningPlannedEndDate { get; set;}

        public string LearningActualEndDate { get; set;}

        /// <summary>
        /// Durations are int day counts stored beside string dates; the model does not derive them,
        /// and nothing here keeps them consistent with the dates.
        /// </summary>
        public int? PlannedDurationDays { get; set; }

        public int? ActualDurationDays { get; set; }

        public int? CompletionStatus { get; set;}

        public int? Outcome { get; set;}

        public int? WithdrawalReason { get; set;}

        public int? SubcontractedOrPartnershipUKPRN { get; set;}

        public string DeliveryLocationPostcode { get; set;}

        public string FullOrCoFundingIndicator { get; set;}

        public string EligibilityEnhancedAppFunding { get; set;}

        public string LDM { get; set;}

        /// <summary>
        /// OnProgrammePayments through TotalFunding mirror A101Model's payment block; TotalFunding
        /// is carried as supplied, not summed here.
        /// </summary>
        public decimal? OnProgrammePayments { get; set;}

        public decimal? CompletionPayment { get; set;}

        public decimal? AchievementPayment { get; set;}

        public decimal? BalancingPayment { get; set;}

        public decimal? EmploymentOutcomePayment { get; set;}

        public decimal? LearningSupportPayments { get; set;}

        public decimal? TotalFunding { get; set;}

        /// <summary>
        /// The FM36 components and TotalFM36Earnings follow the same layout as in A103Model,
        /// A205Model and A520Model.
        /// </summary>
        public decimal? FM36AppInstalments { get; set;}

        public decimal? FM36AppCompletion { get; set;}

        public decimal? FM36UpliftYoungApp { get; set;}

        public decimal? FM36AdditionalYoungApp { get; set;}

        public decimal? FM36AdditionalDisadvantage { get; set;}

        public decimal? FM36AdditionalCareLeaverBursary { get; set;}

        public decimal? TotalFM36Earnings { get; set;}

        public string ProviderSpecifiedLearnerMonitoringA { get; set;}

        public string ProviderSpecifiedLearnerMonitoringB { get; set;}

        public string ProviderSpecifiedDeliveryMonitoringA { get; set;}

        public string ProviderSpecifiedDeliveryMonitoringB { get; set;}

        public string ProviderSpecifiedDeliveryMonitoringC { get; set;}

        public string ProviderSpecifiedDeliveryMonitoringD { get; set;}
    }
}
