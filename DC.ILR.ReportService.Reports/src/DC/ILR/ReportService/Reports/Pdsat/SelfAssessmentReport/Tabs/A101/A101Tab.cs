/*
 * Produces the A101 tab: builds the model from the report context and dependent data, looks up the
 * worksheet by its fixed name, then renders the model into it.
 */
using Aspose.Cells;
using DC.ILR.ReportService.Reports.Pdsat.SelfAssessmentReport.Models;
using DC.ILR.ReportService.Service.Interface;
using ESFA.DC.ExcelService.Interface;

namespace DC.ILR.ReportService.Reports.Pdsat.SelfAssessmentReport.Tabs.A101
{
    public class A101Tab : ISelfAssessmentReportTab
    {
        private const string WorkSheetName = "25A-101";

        private readonly IModelBuilder<A101ReportModel> _modelBuilder;

        private readonly IRenderService<A101ReportModel> _renderService;

        private readonly IExcelFileService _excelFileService;

        public A101Tab(IModelBuilder<A101ReportModel> modelBuilder, IRenderService<A101ReportModel> renderService, IExcelFileService excelFileService)
        {
            _modelBuilder = modelBuilder;
            _renderService = renderService;
            _excelFileService = excelFileService;
        }

        public void GenerateTab(IReportServiceContext reportContext, IReportServiceDependentData dependentData, Workbook workbook)
        {
            var model = _modelBuilder.Build(reportContext, dependentData);

            var worksheet = _excelFileService.GetWorksheetFromWorkbook(workbook, WorkSheetName);

            // The returned worksheet is ignored; rendering writes into the worksheet passed in, so
            // the workbook already holds the result.
            _renderService.Render(model, worksheet);
        }
    }
}
