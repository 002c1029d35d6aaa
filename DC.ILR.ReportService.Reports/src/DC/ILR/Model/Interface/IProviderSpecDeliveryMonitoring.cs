/*
 * Read-only delivery monitoring value with its occurrence letter; A205ModelBuilder looks entries
 * up by the letters A to D.
 */
namespace DC.ILR.Model.Interface
{
    public interface IProviderSpecDeliveryMonitoring
    {
        string ProvSpecDelMonOccur { get; }

        string ProvSpecDelMon { get; }
    }
}
