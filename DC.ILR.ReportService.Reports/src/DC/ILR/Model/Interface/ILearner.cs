/*
 * Read-only view of one learner in the submitted message: identity, personal details, and
 * collections of monitoring, employment statuses, prior attainment, health problems and
 * deliveries. LearnRefNumber is the key the report builders use to join a learner to its funding
 * output.
 */
using System;
using System.Collections.Generic;

namespace DC.ILR.Model.Interface
{
    public interface ILearner
    {
        string LearnRefNumber { get; }

        string PrevLearnRefNumber { get; }

        long ULN { get; }

        string FamilyName { get; }

        string GivenNames { get; }

        /// <summary>
        /// Null when no date of birth is held; CalculateAge then returns null rather than an age.
        /// </summary>
        DateTime? DateOfBirthNullable { get; }

        string Sex { get; }

        string AddLine1 { get; }

        string AddLine2 { get; }

        string AddLine3 { get; }

        string AddLine4 { get; }

        string PostcodePrior { get; }

        string NINumber { get; }

        int LLDDHealthProb { get; }

        int Ethnicity { get; }

        IReadOnlyCollection<IProviderSpecLearnerMonitoring> ProviderSpecLearnerMonitorings { get; }

        IReadOnlyCollection<ILearnerEmploymentStatus> LearnerEmploymentStatuses { get; }

        IReadOnlyCollection<ILearnerPriorAttain> LearnerPriorAttains { get; }

        IReadOnlyCollection<ILLDDAndHealthProblem> LLDDAndHealthProblems { get; }

        IReadOnlyCollection<ILearningDelivery> LearningDeliveries { get; }
    }
}
