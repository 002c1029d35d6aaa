/*
 * FM36 output for one learner; A205ModelBuilder's SingleOrDefault lookup throws if two entries
 * share a LearnRefNumber.
 */
using System.Collections.Generic;

namespace DC.ILR.ReportService.Models.Fm36
{
    public class FM36Learner
    {
        public string LearnRefNumber { get; set; }

        public List<LearningDelivery> LearningDeliveries { get; set; }
    }
}
