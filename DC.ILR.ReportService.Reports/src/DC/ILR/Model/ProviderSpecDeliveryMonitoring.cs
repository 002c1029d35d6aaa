/*
 * Settable delivery monitoring entry; ProvSpecDelMonOccur holds the letter, A to D, that
 * A205ModelBuilder selects by.
 */
using DC.ILR.Model.Interface;

namespace DC.ILR.Model
{
    public class ProviderSpecDeliveryMonitoring : IProviderSpecDeliveryMonitoring
    {
        public string ProvSpecDelMonOccur { get; set; }

        public string ProvSpecDelMon { get; set; }
    }
}
