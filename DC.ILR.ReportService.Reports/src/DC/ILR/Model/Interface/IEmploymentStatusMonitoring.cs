/*
 * Read-only type and code pair; A205ModelBuilder picks one code per type.
 */
namespace DC.ILR.Model.Interface
{
    public interface IEmploymentStatusMonitoring
    {
        string ESMType { get; }

        int ESMCode { get; }
    }
}
