namespace DC.ILR.ReportService.Service.Interface
{
    /// <summary>
    /// The data a report run reads, one object per type: the ILR message, funding outputs and
    /// reference data.
    /// </summary>
    public interface IReportServiceDependentData
    {
        T Get<T>();
    }
}
