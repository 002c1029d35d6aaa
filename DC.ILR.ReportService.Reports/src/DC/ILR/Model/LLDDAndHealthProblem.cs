/*
 * Settable implementation of the memberless ILLDDAndHealthProblem; an instance is only counted.
 */
using DC.ILR.Model.Interface;

namespace DC.ILR.Model
{
    public class LLDDAndHealthProblem : ILLDDAndHealthProblem
    {
    }
}
