/*
 * Read-only type and code pair listed under ILearningDelivery.LearningDeliveryFAMs.
 */
namespace DC.ILR.Model.Interface
{
    public interface ILearningDeliveryFAM
    {
        string LearnDelFAMType { get; }

        string LearnDelFAMCode { get; }
    }
}
