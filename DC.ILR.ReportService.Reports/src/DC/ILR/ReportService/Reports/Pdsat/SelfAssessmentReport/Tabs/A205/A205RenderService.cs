/*
 * Fills one worksheet of the self-assessment report with A205 learner rows. The base class writes
 * the header first, and then each record in the model's TabData becomes one spreadsheet row,
 * starting at row 14. Two styles are built once in the constructor and reused for every row: a
 * general one and one for the currency columns. The column-range overrides tie the base class's
 * styling to the 44 values that RenderReportRow writes into columns 0 to 43.
 */
using DC.ILR.ReportService.Reports.Pdsat.SelfAssessmentReport.Models;
using DC.ILR.ReportService.Service.Interface;
using Aspose.Cells;

namespace DC.ILR.ReportService.Reports.Pdsat.SelfAssessmentReport.Tabs.A205
{
    public sealed class A205RenderService : BaseTabRenderService, IRenderService<A205ReportModel>
    {
        private const int FirstDataColumn = 0;
        /// <summary>
        /// This is a zero-based row index below the header block, so the first record lands on row
        /// 14 and each later record on the next row.
        /// </summary>
        private const int FirstDataRow = 14;

        private readonly Style _dataStyle;
        private readonly Style _currencyStyle;

        public A205RenderService()
        {
            var factory = new CellsFactory();
            // Both styles come from the same CellsFactory and both get ConfigureStyle.
            // ConfigureCurrencyStyle then runs on the currency style only, so it shares the
            // general settings plus its own.
            _dataStyle = factory.CreateStyle();
            _currencyStyle = factory.CreateStyle();

            ConfigureStyle(_dataStyle);
            ConfigureStyle(_currencyStyle);
            ConfigureCurrencyStyle(_currencyStyle);
        }

        protected override int FirstHeaderSectionRow => 0;

        protected override int SecondHeaderSectionRow => 9;

        protected override int HeaderDataColumn => 1;

        /// <summary>
        /// Columns 30 to 37 are the payment values, TotalFunding through TotalFM36Earnings, in the
        /// order of the array in RenderReportRow.
        /// </summary>
        protected override int CurrencyStartColumn => 30;

        protected override int CurrencyEndColumn => 37;

        protected override int DataStartColumn => FirstDataColumn;

        /// <summary>
        /// 43 is the index of ProviderSpecifiedDeliveryMonitoringD, the last of the 44 array
        /// entries written from column 0.
        /// </summary>
        protected override int DataEndColumn => 43;

        public Worksheet Render(A205ReportModel model, Worksheet worksheet)
        {
            RenderHeader(worksheet, model);

            int row = FirstDataRow;
            foreach (var rowData in model.TabData)
            {
                // row++ passes the current row and then advances it, so three records use rows 14,
                // 15 and 16. An empty TabData leaves only the header.
                RenderReportRow(worksheet, row++, rowData);
            }

            return worksheet;
        }

        private void RenderReportRow(Worksheet worksheet, int row, A205Model rowData)
        {
            // The array order is the column order. Inserting or moving a value shifts every later
            // column, so CurrencyStartColumn, CurrencyEndColumn and DataEndColumn must move with
            // it.
            var data = new object[]
            {
                rowData.LearnRefNumber,
                rowData.ULN,
                rowData.FamilyName,
                rowData.GivenNames,
                rowData.DateOfBirth,
                rowData.AgeAtProgrammeStart,
                rowData.FundingLine,
                rowData.FundingModel,
                rowData.ProgrammeType,
                rowData.LearningAimReference,
                rowData.ApprenticeshipStandardCode,
                rowData.LearningStartDate,
                rowData.LearningPlannedEndDate,
                rowData.LearningActualEndDate,
                rowData.CompletionStatus,
                rowData.Outcome,
                rowData.WithdrawalReason,
                rowData.SubcontractedOrPartnershipUKPRN,
                rowData.EmploymentStatus,
                rowData.DateEmploymentStatusApplies,
                rowData.SelfEmploymentIndicator,
                rowData.EmploymentIntensityIndicator,
                rowData.BenefitStatusIndicator,
                rowData.OtherEmploymentType,
                rowData.SubsequentEmploymentStatus,
                rowData.DateSubsequentEmploymentStatusApplies,
                rowData.SubsequentSelfEmploymentIndicator,
                rowData.SubsequentEmploymentIntensityIndicator,
                rowData.SubsequentBenefitStatusIndicator,
                rowData.SubsequentOtherEmploymentType,
                rowData.TotalFunding,
                rowData.FM36AppInstalments,
                rowData.FM36AppCompletion,
                rowData.FM36UpliftYoungApp,
                rowData.FM36AdditionalYoungApp,
                rowData.FM36AdditionalDisadvantage,
                rowData.FM36AdditionalCareLeaverBursary,
                rowData.TotalFM36Earnings,
                rowData.ProviderSpecifiedLearnerMonitoringA,
                rowData.ProviderSpecifiedLearnerMonitoringB,
                rowData.ProviderSpecifiedDeliveryMonitoringA,
                rowData.ProviderSpecifiedDeliveryMonitoringB,
                rowData.ProviderSpecifiedDeliveryMonitoringC,
                rowData.ProviderSpecifiedDeliveryMonitoringD,
            };

            // The final false makes Aspose.Cells lay the array out across the row rather than down
            // a column.
            worksheet.Cells.ImportObjectArray(data, row, FirstDataColumn, false);
            ApplyStyleToRow(worksheet, row, _dataStyle);
            // The currency style is applied after the general one, so it is the later style set on
            // its columns.
            ApplyCurrencyStyleToRow(worksheet, row, _currencyStyle);
        }
    }
}
