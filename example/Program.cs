// A short caller of every job. Usage: Example [workbook path] [earnings API base URL] [subscription key]
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Aspose.Cells;
using DC.ILR.FundingService.Config;
using DC.ILR.FundingService.GSO.Service;
using DC.ILR.FundingService.GSO.Service.Output;
using DC.ILR.Model;
using DC.ILR.Model.Interface;
using DC.ILR.ReportService.Models.Fm35;
using DC.ILR.ReportService.Models.Fm36;
using DC.ILR.ReportService.Models.Fm38;
using DC.ILR.ReportService.Models.ReferenceData;
using DC.ILR.ReportService.Models.ReferenceData.LARS;
using DC.ILR.ReportService.Models.ReferenceData.Organisations;
using DC.ILR.ReportService.Reports.Funding.OfSHeQualityControl;
using DC.ILR.ReportService.Reports.Pdsat.SelfAssessmentReport.Tabs.A101;
using DC.ILR.ReportService.Reports.Pdsat.SelfAssessmentReport.Tabs.A103;
using DC.ILR.ReportService.Reports.Pdsat.SelfAssessmentReport.Tabs.A205;
using DC.ILR.ReportService.Reports.Pdsat.SelfAssessmentReport.Tabs.B002;
using DC.ILR.ReportService.Service;
using ESFA.DC.DateTimeProvider;
using ESFA.DC.ExcelService;
using ESFA.DC.Logging;
using ESFA.DC.Serialization.Json;
using Polly;
using RALNEZO.ILR.FundingService.FM37.Service.Constants;
using ILRLearningDelivery = DC.ILR.Model.LearningDelivery;

namespace Example
{
    /// <summary>
    /// Runs the report jobs against one data set built in memory: two tabs are written into a new
    /// workbook and saved, three more models are only built and summarised on the console, and the
    /// earnings API is called last, only when enough arguments are given.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// The same provider number goes into the context, the reference data's one organisation
        /// and the earnings request, and also appears in the ILR filename.
        /// </summary>
        private const int Ukprn = 10000001;
        /// <summary>
        /// Every delivery starts on this day, which lies inside the 1 August 2026 to 31 July 2027
        /// year that AcademicYearService gives.
        /// </summary>
        private static readonly DateTime Start = new DateTime(2026, 9, 1);
        /// <summary>
        /// Each Learner call takes and increments this counter, so ULNs follow call order: FM35LRN1
        /// gets 1000000001, FM36LRN1 1000000002, the two DUPLRN learners 1000000003 and 1000000004,
        /// and HELRN001 1000000005.
        /// </summary>
        private static long _nextUln = 1000000001;

        public static async Task Main(string[] args)
        {
            // Counts the FM37 name lists with LINQ Count, which enumerates each one; nothing else
            // in Main uses them.
            Console.WriteLine($"FM37 names: {Attributes.EntityList.Count()} entities, {Attributes.ExpectedInputAttributes.Count()} inputs, {Attributes.ExpectedOutputAttributes.Count()} outputs");

            var logger = new ConsoleLogger();
            // ReturnPeriod 4 is also the collection period sent to the earnings API below.
            var context = new ReportServiceContext { Ukprn = Ukprn, IlrReportingFilename = "10000001/ILR-10000001-2627-20261201-120000-01.xml", LastIlrFileUpdate = "01/12/2026 12:00", ReturnPeriod = 4, ServiceReleaseVersion = "1.0.0" };
            // The same ReportServiceDependentData object is passed to every builder and tab below.
            var data = BuildData();

            var path = args.Length > 0 ? args[0] : "pdsat.xlsx";
            var workbook = new Workbook();
            // Both sheets are added by name before the tabs run; the ExcelFileService handed to
            // each tab looks sheets up by name and, as written, gives null for one the workbook
            // lacks.
            workbook.Worksheets.Add("25A-101");
            workbook.Worksheets.Add("25A-205");
            new A101Tab(new A101ModelBuilder(logger), new A101RenderService(), new ExcelFileService()).GenerateTab(context, data, workbook);
            new A205Tab(new A205ModelBuilder(logger), new A205RenderService(), new ExcelFileService()).GenerateTab(context, data, workbook);
            // Saved only after both tabs have run on the same workbook, so the file holds what
            // both wrote.
            workbook.Save(path);
            Console.WriteLine($"Saved sheets 25A-101 and 25A-205 to {path}");

            // A103 is only built, not rendered; the earnings total is summed over its rows with
            // LINQ and printed to two decimals.
            var a103 = new A103ModelBuilder(logger).Build(context, data);
            Console.WriteLine($"A103: {a103.RecordCount} rows, {a103.LearnerCount} learners, total FM36 earnings {a103.TabData.Sum(r => r.TotalFM36Earnings):0.00}");
            // In BuildData, DUPLRN01 and DUPLRN02 agree on every field but LearnRefNumber and ULN;
            // each match's DuplicateType is printed, comma-separated.
            var b002 = new B002ModelBuilder().Build(context, data);
            Console.WriteLine($"B002: {b002.RecordCount} matched records, {b002.LearnerCount} learners, duplicate types {string.Join(",", b002.LearnerMatches.Select(m => m.DuplicateType))}");
            // HELRN001 is the only learner whose delivery has an HE entity, and it starts on 1
            // September, not 1 August.
            var he = new OfSHeQualityControlReportModelBuilder(new DateTimeProvider(), new AcademicYearService()).Build(context, data);
            Console.WriteLine($"HE quality control: {he.ModeOfStudy.Total} deliveries checked; low or missing STULOAD {he.LowOrMissingStuload.Count}, entry qualifications {he.EntryQualifications.Count}, start on 1 August {he.StartDate1AugustCurrentAcademicYear.Count}");

            // The earnings call needs both the base URL and the subscription key, so it is skipped
            // unless at least three arguments are given.
            if (args.Length > 2)
            {
                // Page size 2 spreads a provider's learners over several pages: GsoEarningsApi,
                // given five learners, reports TotalPages (5 + 2 - 1) / 2 = 3.
                var config = new GSOConfig { GSOEarningsApiUrl = args[1], GSOEarningsApiPageSize = 2, GSOEarningsApiSubscriptionKey = args[2] };
                // The Polly policy retries an HttpRequestException twice, waiting 200 ms before
                // each retry, so a call run through it makes at most three attempts; other
                // exceptions are not retried.
                var service = new FundingOutputService(
                    Policy.Handle<HttpRequestException>().WaitAndRetryAsync(2, attempt => TimeSpan.FromMilliseconds(200)),
                    new HttpClientService(new JsonSerializationService(), new HttpClient(), logger),
                    logger,
                    config);
                // "2627" and 4 go out as the academic year and collection period; GsoEarningsApi
                // answers 400 when the year is empty or the period is not an integer, and 401 for
                // a wrong key.
                var earnings = await service.GetFundingOutputAsync(Ukprn, "2627", 4, CancellationToken.None);
                // Prints 0 learners when the response carries no learner list.
                Console.WriteLine($"Short-course earnings: {earnings.Learners?.Count ?? 0} learners for UKPRN {earnings.UKPRN} over {earnings.TotalPages} pages");
            }
        }

        /// <summary>
        /// Builds five ILR learners plus FM35, FM36, FM38 and reference data, each stored by type;
        /// the FM35 and FM36 outputs carry the same LearnRefNumber and AimSeqNumber as the learners
        /// they describe.
        /// </summary>
        private static ReportServiceDependentData BuildData()
        {
            var fm35Delivery = Delivery("FM35AIM1", 35);
            var fm35 = Learner("FM35LRN1", "Adams", 1990, "AA111111A", fm35Delivery);
            // Born 14 March 2009, this learner is 17 on Start, matching AgeAtProgStart 17 below,
            // as FM35LRN1, born 1990, is 36, matching AgeAimStart 36.
            var fm36 = Learner("FM36LRN1", "Baker", 2009, null, Delivery("ZPROG001", 36));
            // The first status is dated 25 August 2026, a week before Start, and the second 1
            // November 2026, so only the first is dated on or before the start of learning.
            fm36.LearnerEmploymentStatuses = new[] { Status(10, Start.AddDays(-7), "EII", 4), Status(11, Start.AddMonths(2), "BSI", 1) };
            var heDelivery = Delivery("HEAIM006", 99);
            // STULOAD is set to null while mode, year type and QUALENT3 are given, so of these
            // fields only the load is missing.
            heDelivery.LearningDeliveryHEEntity = new LearningDeliveryHE { MODESTUD = 1, TYPEYR = 1, STULOADNullable = null, QUALENT3 = "X06", PERMADDCOUNTRY = "XF", HEPostCode = "CV1 2WT", SSN = "SSN00001" };
            var learners = new List<ILearner>
            {
                fm35,
                fm36,
                Learner("DUPLRN01", "Clark", 1995, "CC333333C", Delivery("FM35AIM1", 99)),
                Learner("DUPLRN02", "Clark", 1995, "CC333333C", Delivery("FM35AIM1", 99)),
                Learner("HELRN001", "Dixon", 2004, "DD444444D", heDelivery),
            };

            var data = new ReportServiceDependentData();
            // The explicit type argument stores the message under IMessage; Get matches exact
            // types, so stored as Message it would not be found by Get<IMessage>. The other Set
            // calls store under their concrete classes.
            data.Set<IMessage>(new Message { Learners = learners });
            // Periods 1 to 5 of OnProgPayment carry 120 each, 600 in all, for aim 1 of FM35LRN1.
            data.Set(new FM35Global
            {
                Learners = new List<FM35Learner>
                {
                    new FM35Learner
                    {
                        LearnRefNumber = "FM35LRN1",
                        LearningDeliveries = new List<DC.ILR.ReportService.Models.Fm35.LearningDelivery>
                        {
                            new DC.ILR.ReportService.Models.Fm35.LearningDelivery
                            {
                                AimSeqNumber = 1,
                                LearningDeliveryValue = new DC.ILR.ReportService.Models.Fm35.LearningDeliveryValue { AgeAimStart = 36, FundLine = "19+ Adult Skills" },
                                LearningDeliveryPeriodisedValues = new List<DC.ILR.ReportService.Models.Fm35.LearningDeliveryPeriodisedValue>
                                {
                                    new DC.ILR.ReportService.Models.Fm35.LearningDeliveryPeriodisedValue { AttributeName = "OnProgPayment", Period1 = 120m, Period2 = 120m, Period3 = 120m, Period4 = 120m, Period5 = 120m },
                                },
                            },
                        },
                    },
                },
            });
            // An empty FM38Global is set so that Get<FM38Global> returns an object rather than
            // null.
            data.Set(new FM38Global());
            // Aim 1 of FM36LRN1 earns 400 in each of periods 2 to 4 (1,200) plus 500 in period 4,
            // 1,700 over the two attributes.
            data.Set(new FM36Global
            {
                Learners = new List<FM36Learner>
                {
                    new FM36Learner
                    {
                        LearnRefNumber = "FM36LRN1",
                        LearningDeliveries = new List<DC.ILR.ReportService.Models.Fm36.LearningDelivery>
                        {
                            new DC.ILR.ReportService.Models.Fm36.LearningDelivery
                            {
                                AimSeqNumber = 1,
                                LearningDeliveryValues = new LearningDeliveryValues { AgeAtProgStart = 17, LearnDelInitialFundLineType = "16-18 Apprenticeship (Employer on App Service)" },
                                LearningDeliveryPeriodisedValues = new List<DC.ILR.ReportService.Models.Fm36.LearningDeliveryPeriodisedValue>
                                {
                                    new DC.ILR.ReportService.Models.Fm36.LearningDeliveryPeriodisedValue { AttributeName = "ProgrammeAimOnProgPayment", Period2 = 400m, Period3 = 400m, Period4 = 400m },
                                    new DC.ILR.ReportService.Models.Fm36.LearningDeliveryPeriodisedValue { AttributeName = "LearnDelFirstEmp1618Pay", Period4 = 500m },
                                },
                            },
                        },
                    },
                },
            });
            // Each LearnAimRef used above has a LARS entry, the one organisation carries Ukprn,
            // and LARSHeCoS is an empty array rather than null.
            data.Set(new ReferenceDataRoot
            {
                Organisations = new[] { new Organisation { UKPRN = Ukprn, Name = "Example College" } },
                LARSLearningDeliveries = new[]
                {
                    new LARSLearningDelivery { LearnAimRef = "FM35AIM1", LearnAimRefTitle = "Functional Skills in Maths", NotionalNVQLevelv2 = "2" },
                    new LARSLearningDelivery { LearnAimRef = "ZPROG001", LearnAimRefTitle = "Apprenticeship programme", NotionalNVQLevelv2 = "3" },
                    new LARSLearningDelivery { LearnAimRef = "HEAIM006", LearnAimRefTitle = "BSc (Hons) Computing", LearnAimRefType = "0003", NotionalNVQLevelv2 = "6" },
                },
                LARSHeCoS = new LARSHeCoS[0],
                MetaDatas = new MetaData { ReferenceDataVersions = new ReferenceDataVersion { LarsVersion = new LarsVersion { Version = "10.1.0" } } },
            });
            return data;
        }

        /// <summary>
        /// Every learner gets the same given names, sex and prior postcode, a birth date of 14
        /// March in the given year, one delivery and the next ULN.
        /// </summary>
        private static Learner Learner(string learnRefNumber, string familyName, int birthYear, string niNumber, ILRLearningDelivery delivery)
        {
            return new Learner
            {
                LearnRefNumber = learnRefNumber,
                ULN = _nextUln++,
                FamilyName = familyName,
                GivenNames = "Alex",
                DateOfBirthNullable = new DateTime(birthYear, 3, 14),
                Sex = "M",
                PostcodePrior = "CV1 2WT",
                NINumber = niNumber,
                LearningDeliveries = new[] { delivery },
            };
        }

        private static ILRLearningDelivery Delivery(string learnAimRef, int fundModel)
        {
            // Each delivery is aim 1, so AimSeqNumber 1 in the funding outputs points to it; its
            // planned end is Start plus 18 months, 1 March 2028.
            return new ILRLearningDelivery { LearnAimRef = learnAimRef, AimType = 1, AimSeqNumber = 1, FundModel = fundModel, LearnStartDate = Start, LearnPlanEndDate = Start.AddMonths(18), CompStatus = 1 };
        }

        private static LearnerEmploymentStatus Status(int empStat, DateTime date, string esmType, int esmCode)
        {
            // Each status carries exactly one monitoring record of the given type and code.
            return new LearnerEmploymentStatus
            {
                EmpStat = empStat,
                DateEmpStatApp = date,
                EmploymentStatusMonitorings = new[] { new EmploymentStatusMonitoring { ESMType = esmType, ESMCode = esmCode } },
            };
        }
    }
}
