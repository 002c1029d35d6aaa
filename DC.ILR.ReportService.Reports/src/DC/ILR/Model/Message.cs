/*
 * Settable implementation of IMessage; a null Learners gives the A205 tab no rows.
 */
using System.Collections.Generic;
using DC.ILR.Model.Interface;

namespace DC.ILR.Model
{
    public class Message : IMessage
    {
        public IReadOnlyCollection<ILearner> Learners { get; set; }
    }
}
