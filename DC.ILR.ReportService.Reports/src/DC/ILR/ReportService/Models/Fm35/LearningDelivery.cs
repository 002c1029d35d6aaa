/*
 * FM35 output of one delivery, keyed by AimSeqNumber, with its single values and its per-period
 * attribute values.
 */
using System.Collections.Generic;

namespace DC.ILR.ReportService.Models.Fm35
{
    public class LearningDelivery
    {
        public int AimSeqNumber { get; set; }

        public LearningDeliveryValue LearningDeliveryValue { get; set; }

        public List<LearningDeliveryPeriodisedValue> LearningDeliveryPeriodisedValues { get; set; }
    }
}
