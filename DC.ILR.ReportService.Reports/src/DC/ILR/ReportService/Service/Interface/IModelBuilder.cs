/*
 * Builds a model of type T from a run's context and data.
 */
namespace DC.ILR.ReportService.Service.Interface
{
    public interface IModelBuilder<out T>
    {
        T Build(IReportServiceContext reportServiceContext, IReportServiceDependentData reportServiceDependentData);
    }
}
