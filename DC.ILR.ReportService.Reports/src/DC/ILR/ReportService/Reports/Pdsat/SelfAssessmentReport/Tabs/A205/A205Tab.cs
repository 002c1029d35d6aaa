/*
 * Produces the "25A-205" tab. The injected model builder turns the report context and dependent
 * data into an A205ReportModel. The Excel file service then looks up the worksheet with that name
 * in the given workbook, and the render service writes the model into it.
 */
using Aspose.Cells;
using ESFA.DC.ExcelService.Interface;
using DC.ILR.ReportService.Reports.Pdsat.SelfAssessmentReport.Models;
using DC.ILR.ReportService.Service.Interface;

namespace DC.ILR.ReportService.Reports.Pdsat.SelfAssessmentReport.Tabs.A205
{
    public class A205Tab : ISelfAssessmentReportTab
    {
        private const string WorkSheetName = "25A-205";

        private readonly IModelBuilder<A205ReportModel> _modelBuilder;
        private readonly IRenderService<A205ReportModel> _renderService;
        private readonly IExcelFileService _excelFileService;

        public A205Tab(
            IModelBuilder<A205ReportModel> modelBuilder,
            IRenderService<A205ReportModel> renderService,
            IExcelFileService excelFileService)
        {
            _modelBuilder = modelBuilder;
            _renderService = renderService;
            _excelFileService = excelFileService;
        }

        public void GenerateTab(IReportServiceContext reportContext, IReportServiceDependentData dependentData, Workbook workbook)
        {
            var model = _modelBuilder.Build(reportContext, dependentData);
            var worksheet = _excelFileService.GetWorksheetFromWorkbook(workbook, WorkSheetName);

            // The return value is not kept, because A205RenderService writes into the worksheet it
            // is passed and returns that same object.
            _renderService.Render(model, worksheet);
        }
    }
}
