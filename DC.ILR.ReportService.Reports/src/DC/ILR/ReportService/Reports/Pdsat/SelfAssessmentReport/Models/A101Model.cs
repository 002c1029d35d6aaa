/*
 * Holds one row of the A101 tab: learner identity from LearnerBaseModel plus aim, date,
 * employment, funding and monitoring values for one learning aim. A101RenderService writes these
 * properties as a fixed array, so the sheet's column order comes from that array, not from the
 * order they are declared here. Nullable numbers let a missing value leave a blank cell instead of
 * a zero, and dates arrive as already-formatted strings.
 */
namespace DC.ILR.ReportService.Reports.Pdsat.SelfAssessmentReport.Models
{
    public class A101Model : LearnerBaseModel
    {
        /// <summary>
        /// Written to column 6, right after the six LearnerBaseModel columns 0 to 5.
        /// </summary>
        public int? AgeAtStartOfProgramme { get; set;}

        public int? AgeAtAimStart { get; set;}

        public string SourceOfFunding { get; set;}

        public string PriorLevelOnEnrolment { get; set;}

        public string FundingLine { get; set;}

        public int? ProgrammeType { get; set;}

        public int? AimType { get; set;}

        public int? AimSequenceNumber { get; set;}

        public string LearningAimReference { get; set;}

        public string LearningAimTitle { get; set;}

        public string AimLevel { get; set;}

        public string RestartIndicator { get; set;}

        public int? FundingAdjustmentForPriorLearning { get; set;}

        public int? OtherFundingAdjustment { get; set;}

        public int? AdditionalDeliveryHours { get; set;}

        public string LearningStartDate { get; set;}

        public string OriginalLearningStartDate { get; set;}

        public string LearningPlannedEndDate { get; set;}

        public string LearningActualEndDate { get; set;}

        public string AchievementDate { get; set;}

        public int? CompletionStatus { get; set;}

        public int? Outcome { get; set;}

        public int? WithdrawalReason { get; set;}

        public int? SubcontractedOrPartnershipUKPRN { get; set;}

        public string DeliveryLocationPostcode { get; set;}

        public string LearningStartDatePostcode { get; set;}

        public string FullOrCoFundingIndicator { get; set;}

        public string EligibilityForEnhancedApprenticeshipFunding { get; set;}

        public int? EmploymentStatusOnFirstDayOfLearning { get; set;}

        public int? EmployerIdentifierOnFirstDayOfLearning { get; set;}

        public int? BenefitStatusIndicatorOnFirstDayOfLearning { get; set;}

        public string LDM { get; set;}

        public string DAM { get; set;}

        public string HGVAimCategory { get; set;}

        /// <summary>
        /// OnProgrammePayments through TotalFunding land in columns 40 to 46, the range
        /// A101RenderService gives as its currency columns, so these are the fields that receive
        /// the currency style.
        /// </summary>
        public decimal? OnProgrammePayments { get; set;}

        public decimal? CompletionPayment { get; set;}

        public decimal? AchievementPayment { get; set;}

        public decimal? BalancingPayment { get; set;}

        public decimal? EmploymentOutcomePayment { get; set;}

        public decimal? LearningSupportPayments { get; set;}

        /// <summary>
        /// Carried as supplied; this model does not compute it from the payment fields above.
        /// </summary>
        public decimal? TotalFunding { get; set;}

        public string ProviderSpecifiedLearnerMonitoringA { get; set;}

        public string ProviderSpecifiedLearnerMonitoringB { get; set;}

        public string ProviderSpecifiedDeliveryMonitoringA { get; set;}

        public string ProviderSpecifiedDeliveryMonitoringB { get; set;}

        public string ProviderSpecifiedDeliveryMonitoringC { get; set;}

        public string ProviderSpecifiedDeliveryMonitoringD { get; set;}

        /// <summary>
        /// Last value in the render array, written to column 53.
        /// </summary>
        public string SoftwareSupplierAimIdentifier { get; set;}
    }
}
