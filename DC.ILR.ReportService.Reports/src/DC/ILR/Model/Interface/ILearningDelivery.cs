/*
 * Read-only view of one learning aim a learner takes: dates, completion and outcome, funding
 * model, monitoring and financial records, and an optional HE record.
 */
using System;
using System.Collections.Generic;

namespace DC.ILR.Model.Interface
{
    public interface ILearningDelivery
    {
        string LearnAimRef { get; }

        int AimType { get; }

        /// <summary>
        /// A205ModelBuilder uses this number to find the funding-output delivery of the same
        /// learner.
        /// </summary>
        int AimSeqNumber { get; }

        /// <summary>
        /// A205ModelBuilder keeps a learner only if at least one of its deliveries has the value 36
        /// here.
        /// </summary>
        int FundModel { get; }

        int? ProgTypeNullable { get; }

        int? StdCodeNullable { get; }

        DateTime LearnStartDate { get; }

        DateTime? OrigLearnStartDateNullable { get; }

        DateTime LearnPlanEndDate { get; }

        DateTime? LearnActEndDateNullable { get; }

        DateTime? AchDateNullable { get; }

        int CompStatus { get; }

        int? OutcomeNullable { get; }

        string OutGrade { get; }

        int? WithdrawReasonNullable { get; }

        int? PriorLearnFundAdjNullable { get; }

        int? OtherFundAdjNullable { get; }

        int? PartnerUKPRNNullable { get; }

        string DelLocPostCode { get; }

        string LSDPostcode { get; }

        string EPAOrgID { get; }

        string SWSupAimId { get; }

        IReadOnlyCollection<ILearningDeliveryFAM> LearningDeliveryFAMs { get; }

        IReadOnlyCollection<IAppFinRecord> AppFinRecords { get; }

        IReadOnlyCollection<IProviderSpecDeliveryMonitoring> ProviderSpecDeliveryMonitorings { get; }

        ILearningDeliveryHE LearningDeliveryHEEntity { get; }
    }
}
