/*
 * Settable implementation of IEmploymentStatusMonitoring, a typed code attached to one employment
 * status.
 */
using DC.ILR.Model.Interface;

namespace DC.ILR.Model
{
    public class EmploymentStatusMonitoring : IEmploymentStatusMonitoring
    {
        public string ESMType { get; set; }

        public int ESMCode { get; set; }
    }
}
