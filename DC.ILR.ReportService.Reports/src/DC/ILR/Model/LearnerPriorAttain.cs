/*
 * Settable implementation of ILearnerPriorAttain; PriorLevel may be null.
 */
using System;
using DC.ILR.Model.Interface;

namespace DC.ILR.Model
{
    public class LearnerPriorAttain : ILearnerPriorAttain
    {
        public int? PriorLevel { get; set; }

        public DateTime DateLevelApp { get; set; }
    }
}
