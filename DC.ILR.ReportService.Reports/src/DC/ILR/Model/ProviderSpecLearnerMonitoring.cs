/*
 * Settable learner monitoring entry; ProvSpecLearnMonOccur holds the letter, A or B, that
 * A205ModelBuilder selects by.
 */
using DC.ILR.Model.Interface;

namespace DC.ILR.Model
{
    public class ProviderSpecLearnerMonitoring : IProviderSpecLearnerMonitoring
    {
        public string ProvSpecLearnMonOccur { get; set; }

        public string ProvSpecLearnMon { get; set; }
    }
}
