/*
 * Read-only learner monitoring value with its occurrence letter; A205ModelBuilder looks entries up
 * as A or B.
 */
namespace DC.ILR.Model.Interface
{
    public interface IProviderSpecLearnerMonitoring
    {
        string ProvSpecLearnMonOccur { get; }

        string ProvSpecLearnMon { get; }
    }
}
