/*
 * Read-only root of the submitted data: the learners it holds.
 */
using System.Collections.Generic;

namespace DC.ILR.Model.Interface
{
    public interface IMessage
    {
        IReadOnlyCollection<ILearner> Learners { get; }
    }
}
