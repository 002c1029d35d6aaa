/*
 * Read-only prior attainment level, with the date from which it applies.
 */
using System;

namespace DC.ILR.Model.Interface
{
    public interface ILearnerPriorAttain
    {
        int? PriorLevel { get; }

        DateTime DateLevelApp { get; }
    }
}
