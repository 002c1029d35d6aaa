/*
 * Read-only employment status from DateEmpStatApp onwards; A205ModelBuilder orders a learner's
 * statuses by that date around each delivery start.
 */
using System;
using System.Collections.Generic;

namespace DC.ILR.Model.Interface
{
    public interface ILearnerEmploymentStatus
    {
        int EmpStat { get; }

        DateTime DateEmpStatApp { get; }

        int? EmpIdNullable { get; }

        IReadOnlyCollection<IEmploymentStatusMonitoring> EmploymentStatusMonitorings { get; }
    }
}
