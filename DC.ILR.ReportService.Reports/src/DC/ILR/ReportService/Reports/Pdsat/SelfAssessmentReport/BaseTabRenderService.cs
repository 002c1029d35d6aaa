using Aspose.Cells;
using DC.ILR.ReportService.Reports.Pdsat.SelfAssessmentReport.Models;

namespace DC.ILR.ReportService.Reports.Pdsat.SelfAssessmentReport
{
    /// <summary>
    /// Shared rendering of a tab: the header blocks and the styling of a data row. Rows and columns
    /// are zero-based.
    /// </summary>
    public abstract class BaseTabRenderService
    {
        protected abstract int FirstHeaderSectionRow { get; }

        protected abstract int SecondHeaderSectionRow { get; }

        protected abstract int HeaderDataColumn { get; }

        protected abstract int CurrencyStartColumn { get; }

        protected abstract int CurrencyEndColumn { get; }

        protected abstract int DataStartColumn { get; }

        protected abstract int DataEndColumn { get; }

        protected void ConfigureStyle(Style style)
        {
            style.Font.Name = "Arial";
            style.Font.Size = 10;
        }

        protected void ConfigureCurrencyStyle(Style style)
        {
            style.Custom = "£#,##0.00";
        }

        /// <summary>
        /// Writes the provider, UKPRN, file, last update and year down HeaderDataColumn from the
        /// first header row, and the record and learner counts from the second.
        /// </summary>
        protected void RenderHeader(Worksheet worksheet, HeaderModel model)
        {
            worksheet.Cells.ImportObjectArray(
                new object[] { model.ProviderName, model.Ukprn, model.IlrFile, model.LastIlrFileUpdate, model.Year },
                FirstHeaderSectionRow,
                HeaderDataColumn,
                true);
            worksheet.Cells.ImportObjectArray(new object[] { model.RecordCount, model.LearnerCount }, SecondHeaderSectionRow, HeaderDataColumn, true);
        }

        protected void ApplyStyleToRow(Worksheet worksheet, int row, Style style)
        {
            worksheet.Cells.CreateRange(row, DataStartColumn, 1, DataEndColumn - DataStartColumn + 1).SetStyle(style);
        }

        protected void ApplyCurrencyStyleToRow(Worksheet worksheet, int row, Style style)
        {
            worksheet.Cells.CreateRange(row, CurrencyStartColumn, 1, CurrencyEndColumn - CurrencyStartColumn + 1).SetStyle(style);
        }
    }
}
