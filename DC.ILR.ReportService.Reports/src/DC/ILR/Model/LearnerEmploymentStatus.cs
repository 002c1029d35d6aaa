/*
 * Settable implementation of ILearnerEmploymentStatus. A205ModelBuilder reads at most one
 * monitoring code per type from EmploymentStatusMonitorings, and a null collection counts as
 * having none.
 */
using System;
using System.Collections.Generic;
using DC.ILR.Model.Interface;

namespace DC.ILR.Model
{
    public class LearnerEmploymentStatus : ILearnerEmploymentStatus
    {
        public int EmpStat { get; set; }

        public DateTime DateEmpStatApp { get; set; }

        public int? EmpIdNullable { get; set; }

        public IReadOnlyCollection<IEmploymentStatusMonitoring> EmploymentStatusMonitorings { get; set; }
    }
}
