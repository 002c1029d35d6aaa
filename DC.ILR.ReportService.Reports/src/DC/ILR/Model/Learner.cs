/*
 * Settable implementation of ILearner, holding one learner's details and collections. Any
 * collection stays null unless it is set, so A205ModelBuilder guards the ones it reads with
 * null-conditional access.
 */
using System;
using System.Collections.Generic;
using DC.ILR.Model.Interface;

namespace DC.ILR.Model
{
    public class Learner : ILearner
    {
        public string LearnRefNumber { get; set; }

        public string PrevLearnRefNumber { get; set; }

        public long ULN { get; set; }

        public string FamilyName { get; set; }

        public string GivenNames { get; set; }

        public DateTime? DateOfBirthNullable { get; set; }

        public string Sex { get; set; }

        public string AddLine1 { get; set; }

        public string AddLine2 { get; set; }

        public string AddLine3 { get; set; }

        public string AddLine4 { get; set; }

        public string PostcodePrior { get; set; }

        public string NINumber { get; set; }

        public int LLDDHealthProb { get; set; }

        public int Ethnicity { get; set; }

        public IReadOnlyCollection<IProviderSpecLearnerMonitoring> ProviderSpecLearnerMonitorings { get; set; }

        public IReadOnlyCollection<ILearnerEmploymentStatus> LearnerEmploymentStatuses { get; set; }

        public IReadOnlyCollection<ILearnerPriorAttain> LearnerPriorAttains { get; set; }

        public IReadOnlyCollection<ILLDDAndHealthProblem> LLDDAndHealthProblems { get; set; }

        /// <summary>
        /// A205ModelBuilder drops a learner whose deliveries are null, because its filter needs a
        /// delivery with FundModel 36.
        /// </summary>
        public IReadOnlyCollection<ILearningDelivery> LearningDeliveries { get; set; }
    }
}
