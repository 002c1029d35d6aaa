/*
 * Settable implementation of ILearningDeliveryFAM, a type and code pair.
 */
using DC.ILR.Model.Interface;

namespace DC.ILR.Model
{
    public class LearningDeliveryFAM : ILearningDeliveryFAM
    {
        public string LearnDelFAMType { get; set; }

        public string LearnDelFAMCode { get; set; }
    }
}
