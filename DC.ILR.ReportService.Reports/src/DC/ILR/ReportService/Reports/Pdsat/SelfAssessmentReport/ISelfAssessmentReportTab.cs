using Aspose.Cells;
using DC.ILR.ReportService.Service.Interface;

namespace DC.ILR.ReportService.Reports.Pdsat.SelfAssessmentReport
{
    /// <summary>
    /// One worksheet tab of the self-assessment report, filled into its sheet of the workbook.
    /// </summary>
    public interface ISelfAssessmentReportTab
    {
        void GenerateTab(IReportServiceContext reportContext, IReportServiceDependentData dependentData, Workbook workbook);
    }
}
