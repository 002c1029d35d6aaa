/*
 * Reference data for one learning aim, found by LearnAimRef: its title, its type,
 * NotionalNVQLevelv2 as a string, and its category references.
 */
using System.Collections.Generic;

namespace DC.ILR.ReportService.Models.ReferenceData.LARS
{
    public class LARSLearningDelivery
    {
        public string LearnAimRef { get; set; }

        public string LearnAimRefTitle { get; set; }

        public string LearnAimRefType { get; set; }

        public string NotionalNVQLevelv2 { get; set; }

        public IReadOnlyCollection<LARSLearningDeliveryCategory> LARSLearningDeliveryCategories { get; set; }
    }
}
