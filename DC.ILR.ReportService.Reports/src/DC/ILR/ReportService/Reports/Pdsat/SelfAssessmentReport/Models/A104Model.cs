/*
 * Holds one row of the A104 tab: learner identity plus one aim's dates, outcome, delivery
 * location, advanced learner loans bursary amounts, payments and monitoring codes. Unlike the
 * other aim models, it has no funding line or programme type fields.
 */
namespace DC.ILR.ReportService.Reports.Pdsat.SelfAssessmentReport.Models
{
    public class A104Model : LearnerBaseModel
    {
        public int? AgeAtAimStart { get; set;}

        public int? PriorLevelOnEnrolment { get; set;}

        public int? AimSequenceNumber { get; set;}

        public string LearningAimReference { get; set;}

        public string LearningAimTitle { get; set;}

        public string AimLevel { get; set;}

        public string LearningStartDate { get; set;}

        public string OriginalLearningStartDate { get; set;}

        public string LearningPlannedEndDate { get; set; }

        public string LearningActualEndDate { get; set;}

        /// <summary>
        /// An integer day count, while the dates around it are strings; nothing here computes it
        /// from them.
        /// </summary>
        public int? ActualDurationDays { get; set; }

        public int? CompletionStatus { get; set;}

        public int? Outcome { get; set;}

        public int? WithdrawalReason { get; set;}

        public int? SubcontractedOrPartnershipUKPRN { get; set;}

        public string DeliveryLocationPostcode { get; set;}

        public string LDM { get; set;}

        public decimal? AdvancedLearnerLoansBursaryFunding { get; set;}

        /// <summary>
        /// ALBDateFrom and ALBDateTo are strings, so the bursary period is text in this model.
        /// </summary>
        public string ALBDateFrom { get; set;}

        public string ALBDateTo { get; set; }

        public decimal? ALBSupportPayments { get; set;}

        public decimal? AreaUpliftProgrammePayments { get; set; }

        public decimal? AreaUpliftBalancingPayment { get; set; }

        /// <summary>
        /// Carried as supplied, not summed here from the payment fields above.
        /// </summary>
        public decimal? TotalAllPayments { get; set; }

        public string ProviderSpecifiedLearnerMonitoringA { get; set;}

        public string ProviderSpecifiedLearnerMonitoringB { get; set;}

        public string ProviderSpecifiedDeliveryMonitoringA { get; set;}

        public string ProviderSpecifiedDeliveryMonitoringB { get; set;}

        public string ProviderSpecifiedDeliveryMonitoringC { get; set;}

        public string ProviderSpecifiedDeliveryMonitoringD { get; set;}

        public string SoftwareSupplierAimIdentifier { get; set;}
    }
}
