/*
 * FM36 output of one delivery, matched by AimSeqNumber; A205ModelBuilder sums its periodised
 * values by attribute name up to the return period.
 */
using System.Collections.Generic;

namespace DC.ILR.ReportService.Models.Fm36
{
    public class LearningDelivery
    {
        public int AimSeqNumber { get; set; }

        public LearningDeliveryValues LearningDeliveryValues { get; set; }

        public List<LearningDeliveryPeriodisedValue> LearningDeliveryPeriodisedValues { get; set; }
    }
}
