/*
 * Tests the A101, A103 and A205 self assessment tabs: model builders turn learners and FM35 or
 * FM36 outputs into rows, and render services write those rows into an Aspose.Cells worksheet. Tab
 * tests add the sheet the tab writes to, call GenerateTab and read cells by zero-based row and
 * column; builder tests read TabData. Fm35 wraps one delivery for learner FM35LRN1, and Fm36 gives
 * one delivery at aim 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Aspose.Cells;
using DC.ILR.ReportService.Models.Fm35;
using DC.ILR.ReportService.Models.Fm36;
using DC.ILR.ReportService.Reports.Pdsat.SelfAssessmentReport.Tabs.A101;
using DC.ILR.ReportService.Reports.Pdsat.SelfAssessmentReport.Tabs.A103;
using DC.ILR.ReportService.Reports.Pdsat.SelfAssessmentReport.Tabs.A205;
using ESFA.DC.ExcelService;
using Xunit;
using FM35LearningDelivery = DC.ILR.ReportService.Models.Fm35.LearningDelivery;
using FM36LearningDelivery = DC.ILR.ReportService.Models.Fm36.LearningDelivery;
using static Tests.ReportData;

namespace Tests
{
    public class SelfAssessmentTabTests
    {
        private static readonly DateTime Start = new DateTime(2026, 9, 1);

        [Fact]
        public void A101TabRendersHeaderAndAimRows()
        {
            var delivery = Delivery(35, Start);
            delivery.ProgTypeNullable = 33;
            // The fund model 36 delivery gets no A101 row, so the header counts in rows 9 and 10
            // are both 1 and the only data row is 13.
            var learner = Learner("FM35LRN1", delivery, Delivery(36, Start, 2));
            // A status 30 days before start supplies status 10 in column 34 and BSI code 3 in
            // column 36.
            learner.LearnerEmploymentStatuses = new[] { Status(10, Start.AddDays(-30), ("BSI", 3)) };
            // On-programme pays 100 in each of periods 1 to 4, but only periods up to the return
            // period of 3 count: 300, plus 50 achievement, gives 350.
            var fm35 = Fm35(new FM35LearningDelivery
            {
                AimSeqNumber = 1,
                LearningDeliveryValue = new LearningDeliveryValue { AgeAimStart = 19, FundLine = "19+ Adult Skills" },
                LearningDeliveryPeriodisedValues = new List<DC.ILR.ReportService.Models.Fm35.LearningDeliveryPeriodisedValue>
                {
                    new() { AttributeName = "OnProgPayment", Period1 = 100, Period2 = 100, Period3 = 100, Period4 = 100 },
                    new() { AttributeName = "AchievePayment", Period2 = 50 },
                },
            });
            var workbook = new Workbook();
            var sheet = workbook.Worksheets.Add("25A-101");

            new A101Tab(new A101ModelBuilder(new RecordingLogger()), new A101RenderService(), new ExcelFileService())
                .GenerateTab(Context(returnPeriod: 3), Data(new[] { learner }, fm35), workbook);

            var cells = sheet.Cells;
            Assert.Equal(new object[] { "Test College", "10000001", "ILR-10000001-2627-20261201-120000-01.xml", "01/12/2026 12:00:00", "2026/27" }, Enumerable.Range(0, 5).Select(r => cells[r, 1].Value));
            Assert.Equal(new object[] { 1d, 1d }, new[] { cells[9, 1].Value, cells[10, 1].Value });
            Assert.Equal("FM35LRN1", cells[13, 0].Value);
            Assert.Equal(19d, cells[13, 6].Value);
            Assert.Equal("19+ Adult Skills", cells[13, 10].Value);
            Assert.Equal(10d, cells[13, 34].Value);
            Assert.Equal(3d, cells[13, 36].Value);
            Assert.Equal(300d, cells[13, 40].Value);
            Assert.Equal(50d, cells[13, 42].Value);
            Assert.Equal(350d, cells[13, 46].Value);
            // Money columns 40 to 46 carry the pound format and the columns either side carry
            // none.
            Assert.All(Enumerable.Range(40, 7), c => Assert.Equal("£#,##0.00", cells[13, c].GetStyle().Custom));
            Assert.Null(cells[13, 39].GetStyle().Custom);
            Assert.Null(cells[13, 47].GetStyle().Custom);
        }

        [Fact]
        public void A101PaymentsAreNullWithoutFundingDataAndZeroWithoutTheAttribute()
        {
            var learner = Learner("FM35LRN1", Delivery(35, Start, 1), Delivery(35, Start, 2));
            var fm35 = Fm35(new FM35LearningDelivery
            {
                AimSeqNumber = 2,
                LearningDeliveryPeriodisedValues = new List<DC.ILR.ReportService.Models.Fm35.LearningDeliveryPeriodisedValue>
                {
                    new() { AttributeName = "AchievePayment", Period1 = 75 },
                },
            });

            var rows = new A101ModelBuilder(new RecordingLogger()).Build(Context(), Data(new[] { learner }, fm35)).TabData;

            // Aim 1 has no funding record, so its payment stays null while its total is 0; aim 2
            // lacks the on-programme attribute, giving 0 and a total of 75.
            Assert.Null(rows[0].OnProgrammePayments);
            Assert.Equal(0, rows[0].TotalFunding);
            Assert.Equal(0, rows[1].OnProgrammePayments);
            Assert.Equal(75, rows[1].AchievementPayment);
            Assert.Equal(75, rows[1].TotalFunding);
        }

        [Fact]
        public void A103BuildsARowPerDeliveryOfEachFM36Learner()
        {
            // Both deliveries of the FM36 learner give rows, the fund model 99 aim included; the
            // FM35-only learner gives none: 2 records, 1 learner.
            var programme = Delivery(36, Start, 1, "ZPROG001");
            var learner = Learner("FM36LRN1", programme, Delivery(99, Start, 2));
            var other = Learner("FM35LRN1", Delivery(35, Start));

            var model = new A103ModelBuilder(new RecordingLogger()).Build(Context(), Data(new[] { learner, other }, fm36: Fm36("FM36LRN1")));

            Assert.Equal(2, model.RecordCount);
            Assert.Equal(1, model.LearnerCount);
            var row = model.TabData[0];
            Assert.Equal("FM36LRN1", row.LearnRefNumber);
            // Age at programme start, 17, comes from FM36; age at aim start, 26, follows from
            // birth on 17 May 2000 and a 1 September 2026 start.
            Assert.Equal(17, row.AgeAtStartOfProgramme);
            Assert.Equal(26, row.AgeAtAimStart);
            Assert.Equal("16-18 Apprenticeship", row.FundingLine);
            Assert.Equal("Programme aim", row.LearningAimTitle);
            Assert.Equal("364", row.ProgrammePlannedDurationDays);
            Assert.Null(model.TabData[1].FM36AppInstalments);
        }

        [Fact]
        public void A103SumsEachFM36GroupUpToTheReturnPeriod()
        {
            var learner = Learner("FM36LRN1", Delivery(36, Start, 1, "ZPROG001"));

            var row = new A103ModelBuilder(new RecordingLogger()).Build(Context(returnPeriod: 2), Data(new[] { learner }, fm36: Fm36("FM36LRN1"))).TabData.Single();

            // With return period 2 only periods 1 and 2 count, 3 per attribute: instalments add
            // on-programme and balancing payments to 6, uplift and disadvantage take 3 each,
            // nothing feeds additional young apprentice, and the total of all four is 12.
            Assert.Equal(2 * (1 + 2), row.FM36AppInstalments);
            Assert.Equal(1 + 2, row.FM36UpliftYoungApp);
            Assert.Equal(1 + 2, row.FM36AdditionalDisadvantage);
            Assert.Equal(0, row.FM36AdditionalYoungApp);
            Assert.Equal(4 * (1 + 2), row.TotalFM36Earnings);
        }

        [Fact]
        public void EmploymentStatusIsTheLatestDatedOnOrBeforeTheStart()
        {
            // The latest status dated on or before the start wins: status 10 on 22 August 2026,
            // not the older 11 or the later 12.
            var changed = Learner("FM36LRN1", Delivery(36, Start), Delivery(35, Start, 2));
            changed.LearnerEmploymentStatuses = new[]
            {
                Status(11, Start.AddYears(-2)),
                Status(10, Start.AddDays(-10), ("OET", 2)),
                Status(12, Start.AddDays(20)),
            };
            // This learner's only status begins the day after the start, so it has none.
            var later = Learner("FM36LRN2", Delivery(36, Start), Delivery(35, Start, 2));
            later.LearnerEmploymentStatuses = new[] { Status(12, Start.AddDays(1)) };
            var data = Data(new[] { changed, later });

            var a101 = new A101ModelBuilder(new RecordingLogger()).Build(Context(), data).TabData;
            var a103 = new A103ModelBuilder(new RecordingLogger()).Build(Context(), data).TabData;

            // A101 gives one row per learner, for its FM35 aim; A103 gives a row for each delivery
            // of both learners, fund model 35 aims included.
            Assert.Equal(new int?[] { 10, null }, a101.Select(r => r.EmploymentStatusOnFirstDayOfLearning));
            Assert.Equal(new int?[] { 10, 10, null, null }, a103.Select(r => r.EmploymentStatus));
            Assert.Equal("22/08/2026", a103[0].DateEmploymentStatusApplies);
            Assert.Equal("2", a103[0].OtherEmploymentType);
        }

        [Fact]
        public void A205TabRendersTheFirstAndSubsequentEmploymentStatus()
        {
            var learner = Learner("FM36LRN1", Delivery(36, Start, 1, "ZPROG001"));
            // Status 11 applies at the start and fills columns 18 to 23; status 10, forty days
            // later, fills 24 to 29; each set runs status, date, then SEI, EII, BSI and OET codes,
            // null where absent.
            learner.LearnerEmploymentStatuses = new[]
            {
                Status(11, Start.AddDays(-10), ("EII", 4), ("BSI", 1)),
                Status(10, Start.AddDays(40), ("SEI", 1), ("OET", 2)),
                Status(12, Start.AddDays(90)),
            };
            var workbook = new Workbook();
            var sheet = workbook.Worksheets.Add("25A-205");

            new A205Tab(new A205ModelBuilder(new RecordingLogger()), new A205RenderService(), new ExcelFileService())
                .GenerateTab(Context(returnPeriod: 2), Data(new[] { learner }, fm36: Fm36("FM36LRN1")), workbook);

            var cells = sheet.Cells;
            Assert.Equal("2026/27", cells[4, 1].Value);
            Assert.Equal(new object[] { "FM36LRN1", 17d, "16-18 Apprenticeship", 36d }, new[] { 0, 5, 6, 7 }.Select(c => cells[14, c].Value));
            Assert.Equal(new object[] { 11d, "22/08/2026", null, 4d, 1d, null }, Enumerable.Range(18, 6).Select(c => cells[14, c].Value));
            Assert.Equal(new object[] { 10d, "11/10/2026", 1d, null, null, 2d }, Enumerable.Range(24, 6).Select(c => cells[14, c].Value));
            // 12 is the sum of the four FM36 attributes over periods 1 and 2, and money formatting
            // starts at column 30.
            Assert.Equal(12d, cells[14, 37].Value);
            Assert.Equal("£#,##0.00", cells[14, 37].GetStyle().Custom);
            Assert.Equal("£#,##0.00", cells[14, 30].GetStyle().Custom);
            Assert.Null(cells[14, 29].GetStyle().Custom);
        }

        private static FM35Global Fm35(FM35LearningDelivery delivery)
        {
            return new FM35Global
            {
                Learners = new List<FM35Learner> { new FM35Learner { LearnRefNumber = "FM35LRN1", LearningDeliveries = new List<FM35LearningDelivery> { delivery } } },
            };
        }

        /// <summary>
        /// Each attribute pays 1, 2 and 4 in periods 1 to 3, so a return period of 2 sums to 3
        /// apiece.
        /// </summary>
        private static FM36Global Fm36(string learnRefNumber)
        {
            return new FM36Global
            {
                Learners = new List<FM36Learner>
                {
                    new FM36Learner
                    {
                        LearnRefNumber = learnRefNumber,
                        LearningDeliveries = new List<FM36LearningDelivery>
                        {
                            new FM36LearningDelivery
                            {
                                AimSeqNumber = 1,
                                LearningDeliveryValues = new LearningDeliveryValues { AgeAtProgStart = 17, LearnDelInitialFundLineType = "16-18 Apprenticeship" },
                                LearningDeliveryPeriodisedValues = new[]
                                    {
                                        "ProgrammeAimOnProgPayment", "ProgrammeAimBalPayment", "LDApplic1618FrameworkUpliftOnProgPayment", "DisadvSecondPayment",
                                    }
                                    .Select(name => new DC.ILR.ReportService.Models.Fm36.LearningDeliveryPeriodisedValue { AttributeName = name, Period1 = 1, Period2 = 2, Period3 = 4 })
                                    .ToList(),
                            },
                        },
                    },
                },
            };
        }
    }
}
