/*
 * Writes an A101ReportModel into a worksheet. RenderHeader from the base class fills the header
 * sections, then each TabData entry becomes one row starting at row 13, in list order. Each row is
 * written as a fixed array of 54 values starting at column 0, so a value's position in the array
 * decides its column. Two styles built once in the constructor are reused for every row: first a
 * plain data style across the row, then a currency style over the payment columns.
 */
using Aspose.Cells;
using DC.ILR.ReportService.Reports.Pdsat.SelfAssessmentReport.Models;
using DC.ILR.ReportService.Service.Interface;

namespace DC.ILR.ReportService.Reports.Pdsat.SelfAssessmentReport.Tabs.A101
{
    public sealed class A101RenderService : BaseTabRenderService, IRenderService<A101ReportModel>
    {
        private const int FirstDataColumn = 0;
        /// <summary>
        /// Zero-based Aspose row index, so data starts on sheet row 14, below the header sections
        /// at rows 0 and 9.
        /// </summary>
        private const int FirstDataRow = 13;

        // Style applied to all data cells in a worksheet.
        private readonly Style _dataStyle;

        // Style applied to all currency data cells in a worksheet.
        private readonly Style _currencyStyle;

        public A101RenderService()
        {
            // CellsFactory creates styles not tied to any cell, so each is built once and shared
            // by every rendered row.
            var styleFactory = new CellsFactory();
            _dataStyle = styleFactory.CreateStyle();
            _currencyStyle = styleFactory.CreateStyle();

            ConfigureStyle(_dataStyle);
            // The currency style gets the same base settings first, so payment cells match the
            // other cells apart from what ConfigureCurrencyStyle adds afterwards.
            ConfigureStyle(_currencyStyle);
            ConfigureCurrencyStyle(_currencyStyle);
        }

        protected override int FirstHeaderSectionRow => 0;

        protected override int SecondHeaderSectionRow => 9;

        protected override int HeaderDataColumn => 1;

        /// <summary>
        /// Columns 40 to 46 hold OnProgrammePayments through TotalFunding in the row array.
        /// </summary>
        protected override int CurrencyStartColumn => 40;

        protected override int CurrencyEndColumn => 46;

        protected override int DataStartColumn => FirstDataColumn;

        protected override int DataEndColumn => 55;

        public Worksheet Render(A101ReportModel model, Worksheet worksheet)
        {
            RenderHeader(worksheet, model);

            var row = FirstDataRow;
            // An empty TabData writes no data rows, leaving only the header.
            foreach (var a101Model in model.TabData)
            {
                // Post-increment gives the first entry row 13, the second row 14, and so on.
                RenderReportRow(worksheet, row++, a101Model);
            }

            return worksheet;
        }

        private Worksheet RenderReportRow(Worksheet worksheet, int row, A101Model rowData)
        {
            // The final false imports the array horizontally, one value per column from
            // FirstDataColumn; reordering or inserting an entry shifts every later column,
            // including the currency range 40 to 46.
            worksheet.Cells.ImportObjectArray(
                new object[]
                {
                    rowData.LearnRefNumber,
                    rowData.ULN,
                    rowData.FamilyName,
                    rowData.GivenNames,
                    rowData.DateOfBirth,
                    rowData.PostcodePrior,
                    rowData.AgeAtStartOfProgramme,
                    rowData.AgeAtAimStart,
                    rowData.SourceOfFunding,
                    rowData.PriorLevelOnEnrolment,
                    rowData.FundingLine,
                    rowData.ProgrammeType,
                    rowData.AimType,
                    rowData.AimSequenceNumber,
                    rowData.LearningAimReference,
                    rowData.LearningAimTitle,
                    rowData.AimLevel,
                    rowData.RestartIndicator,
                    rowData.FundingAdjustmentForPriorLearning,
                    rowData.OtherFundingAdjustment,
                    rowData.AdditionalDeliveryHours,
                    rowData.LearningStartDate,
                    rowData.OriginalLearningStartDate,
                    rowData.LearningPlannedEndDate,
                    rowData.LearningActualEndDate,
                    rowData.AchievementDate,
                    rowData.CompletionStatus,
                    rowData.Outcome,
                    rowData.WithdrawalReason,
                    rowData.SubcontractedOrPartnershipUKPRN,
                    rowData.DeliveryLocationPostcode,
                    rowData.LearningStartDatePostcode,
                    rowData.FullOrCoFundingIndicator,
                    rowData.EligibilityForEnhancedApprenticeshipFunding,
                    rowData.EmploymentStatusOnFirstDayOfLearning,
                    rowData.EmployerIdentifierOnFirstDayOfLearning,
                    rowData.BenefitStatusIndicatorOnFirstDayOfLearning,
                    rowData.LDM,
                    rowData.DAM,
                    rowData.HGVAimCategory,
                    rowData.OnProgrammePayments,
                    rowData.CompletionPayment,
                    rowData.AchievementPayment,
                    rowData.BalancingPayment,
                    rowData.EmploymentOutcomePayment,
                    rowData.LearningSupportPayments,
                    rowData.TotalFunding,
                    rowData.ProviderSpecifiedLearnerMonitoringA,
                    rowData.ProviderSpecifiedLearnerMonitoringB,
                    rowData.ProviderSpecifiedDeliveryMonitoringA,
                    rowData.ProviderSpecifiedDeliveryMonitoringB,
                    rowData.ProviderSpecifiedDeliveryMonitoringC,
                    rowData.ProviderSpecifiedDeliveryMonitoringD,
                    rowData.SoftwareSupplierAimIdentifier
                }, row, FirstDataColumn, false);

            ApplyStyleToRow(worksheet, row, _dataStyle);
            // Runs after the data style, so cells styled by both calls end up with the currency
            // style rather than the plain one.
            ApplyCurrencyStyleToRow(worksheet, row, _currencyStyle);

            return worksheet;
        }
    }
}
