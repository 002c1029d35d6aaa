/*
 * Renders a model of type T onto a given Aspose.Cells worksheet.
 */
using Aspose.Cells;

namespace DC.ILR.ReportService.Service.Interface
{
    public interface IRenderService<in T>
    {
        Worksheet Render(T model, Worksheet worksheet);
    }
}
