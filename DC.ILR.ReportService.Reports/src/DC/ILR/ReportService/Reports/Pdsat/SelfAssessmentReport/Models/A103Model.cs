/*
 * Holds one row of the A103 tab: learner identity plus an apprenticeship aim's off-the-job
 * training hours, standard and funding band, price and payment amounts, earnings breakdowns and
 * monitoring codes. Money values are nullable decimals, so a missing amount stays distinct from
 * zero, and dates are pre-formatted strings.
 */
namespace DC.ILR.ReportService.Reports.Pdsat.SelfAssessmentReport.Models
{
    public class A103Model : LearnerBaseModel
    {
        public int? AgeAtStartOfProgramme { get; set;}

        public int? AgeAtAimStart { get; set;}

        /// <summary>
        /// Typed int? here, while A101Model holds the same-named field as a string, so values
        /// cannot be copied between the two without conversion.
        /// </summary>
        public int? PriorLevelOnEnrolment { get; set;}

        public string FundingLine { get; set;}

        public int? PlannedOffJobTrainingHours { get; set;}

        public int? ActualOffJobTrainingHours { get; set;}

        /// <summary>
        /// Decimal rather than int because an average of hours can be fractional, unlike the
        /// planned and actual totals above.
        /// </summary>
        public decimal? AverageWeeklyPlannedOffJobTrainingHours { get; set;}

        public int? ProgrammeType { get; set;}

        public int? AimType { get; set;}

        public int? AimSequenceNumber { get; set;}

        public string LearningAimReference { get; set;}

        public string LearningAimTitle { get; set;}

        public string AimLevel { get; set;}

        public int? ApprenticeshipStandardCode { get; set;}

        public int? FundingBandNumber { get; set;}

        public string RestartIndicator { get; set;}

        public int? FundingAdjustmentForPriorLearning { get; set;}

        public int? OtherFundingAdjustment { get; set;}

        public string LearningStartDate { get; set;}

        public string OriginalLearningStartDate { get; set;}

        public string LearningPlannedEndDate { get; set;}

        public string LearningActualEndDate { get; set;}

        /// <summary>
        /// A string, unlike the int? duration fields on A104Model and A505Model, so any number it
        /// holds is text in this model.
        /// </summary>
        public string ProgrammePlannedDurationDays { get; set;}

        public string AchievementDate { get; set;}

        public int? CompletionStatus { get; set;}

        public int? Outcome { get; set;}

        public int? WithdrawalReason { get; set;}

        public int? SubcontractedOrPartnershipUKPRN { get; set;}

        public string DeliveryLocationPostcode { get; set;}

        public string EndPointAssessmentOrganisation { get; set;}

        public string EligibilityEnhancedAppFunding { get; set;}

        public int? EmploymentStatus { get; set;}

        public string DateEmploymentStatusApplies { get; set;}

        public int? EmployerIdentifier { get; set;}

        public string SmallEmployer { get; set;}

        public string OtherEmploymentType { get; set;}

        /// <summary>
        /// Non-nullable, so an unset value reads as 0 rather than blank, unlike the other numeric
        /// fields here.
        /// </summary>
        public int CountOfEmployers { get; set;}

        public string LDM { get; set;}

        public decimal? FundingBandMaximum { get; set;}

        /// <summary>
        /// The price and payment fields from here down hold amounts as supplied; this class derives
        /// none of them, so totals such as TotalNegotiatedPrice and TotalPayments are not checked
        /// against their parts.
        /// </summary>
        public decimal? TotalTrainingPriceTNP1 { get; set; }

        public decimal? TotalAssessmentPriceTNP2 { get; set; }

        public decimal? TotalNegotiatedPrice { get; set; }

        public decimal? TotalNegotiatedPriceProportion { get; set; }

        public decimal? TotalAssessmentPriceProportion { get; set; }

        public decimal? ResidualTrainingPriceTNP3 { get; set; }

        public decimal? ResidualAssessmentPriceTNP4 { get; set; }

        public decimal? ResidualTotalNegotiatedPrice { get; set; }

        public decimal? TotalTrainingPaymentsPMR1 { get; set; }

        public decimal? TotalAssessmentPaymentsPMR2 { get; set; }

        public decimal? TotalPayments { get; set; }

        public decimal? TotalEmployerPaymentsReimbursedPMR3 { get; set; }

        public decimal? OnProgrammePayments { get; set;}

        public decimal? BalancingPayment { get; set;}

        public decimal? LearningSupportPayments { get; set;}

        public decimal? TotalFunding { get; set;}

        /// <summary>
        /// The FM36 fields hold separate earnings components alongside TotalFM36Earnings, which is
        /// likewise carried as given rather than summed here.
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

        public string SoftwareSupplierAimIdentifier { get; set;}
    }
}
