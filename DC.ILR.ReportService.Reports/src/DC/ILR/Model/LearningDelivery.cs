/*
 * Settable implementation of ILearningDelivery, holding one aim's dates, outcome, funding model
 * and attached records. The collections and LearningDeliveryHEEntity stay null unless they are
 * set.
 */
using System;
using System.Collections.Generic;
using DC.ILR.Model.Interface;

namespace DC.ILR.Model
{
    public class LearningDelivery : ILearningDelivery
    {
        public string LearnAimRef { get; set; }

        public int AimType { get; set; }

        /// <summary>
        /// A205ModelBuilder looks up the FM36 delivery with this same number, and SingleOrDefault
        /// there throws if the FM36 learner holds two deliveries with it.
        /// </summary>
        public int AimSeqNumber { get; set; }

        public int FundModel { get; set; }

        public int? ProgTypeNullable { get; set; }

        public int? StdCodeNullable { get; set; }

        /// <summary>
        /// Divides the learner's employment statuses into the one in force at the start and the
        /// first one after it.
        /// </summary>
        public DateTime LearnStartDate { get; set; }

        public DateTime? OrigLearnStartDateNullable { get; set; }

        public DateTime LearnPlanEndDate { get; set; }

        public DateTime? LearnActEndDateNullable { get; set; }

        public DateTime? AchDateNullable { get; set; }

        public int CompStatus { get; set; }

        public int? OutcomeNullable { get; set; }

        public string OutGrade { get; set; }

        public int? WithdrawReasonNullable { get; set; }

        public int? PriorLearnFundAdjNullable { get; set; }

        public int? OtherFundAdjNullable { get; set; }

        public int? PartnerUKPRNNullable { get; set; }

        public string DelLocPostCode { get; set; }

        public string LSDPostcode { get; set; }

        public string EPAOrgID { get; set; }

        public string SWSupAimId { get; set; }

        public IReadOnlyCollection<ILearningDeliveryFAM> LearningDeliveryFAMs { get; set; }

        public IReadOnlyCollection<IAppFinRecord> AppFinRecords { get; set; }

        /// <summary>
        /// A205ModelBuilder reads at most one entry per occurrence letter A to D; a second entry
        /// with the same letter makes SingleOrDefault throw.
        /// </summary>
        public IReadOnlyCollection<IProviderSpecDeliveryMonitoring> ProviderSpecDeliveryMonitorings { get; set; }

        public ILearningDeliveryHE LearningDeliveryHEEntity { get; set; }
    }
}
