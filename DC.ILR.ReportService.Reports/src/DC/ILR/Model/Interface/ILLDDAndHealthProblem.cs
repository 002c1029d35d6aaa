namespace DC.ILR.Model.Interface
{
    /// <summary>
    /// One learning difficulty, disability or health problem; the reports only count them.
    /// </summary>
    public interface ILLDDAndHealthProblem
    {
    }
}
