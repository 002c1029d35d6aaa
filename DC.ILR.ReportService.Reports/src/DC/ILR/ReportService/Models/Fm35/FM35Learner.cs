/*
 * FM35 output for one learner, keyed by LearnRefNumber like the submitted learner.
 */
using System.Collections.Generic;

namespace DC.ILR.ReportService.Models.Fm35
{
    public class FM35Learner
    {
        public string LearnRefNumber { get; set; }

        public List<LearningDelivery> LearningDeliveries { get; set; }
    }
}
