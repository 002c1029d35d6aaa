/*
 * Builds the A205 tab of the self-assessment report from the submitted message, the FM36 output
 * and the reference data. Build fills the header, then BuildReportData adds one row for each
 * delivery of every learner that has an FM36 delivery. MapData joins each delivery to its FM36
 * output by learner reference and aim sequence number, and sums the FM36 periodised values up to
 * the return period. Build stores its inputs and the return period in fields before the other
 * methods read them, so two builds running at once on one instance would mix their data.
 */
using System;
using System.Linq;
using ESFA.DC.Logging.Interfaces;
using DC.ILR.Model.Interface;
using DC.ILR.ReportService.Service.Interface;
using DC.ILR.ReportService.Reports.Pdsat.SelfAssessmentReport.Models;
using DC.ILR.ReportService.Models.Fm36;
using DC.ILR.ReportService.Models.ReferenceData;
using DC.ILR.ReportService.Reports.Constants;

namespace DC.ILR.ReportService.Reports.Pdsat.SelfAssessmentReport.Tabs.A205
{
    public class A205ModelBuilder : BaseTabModelBuilder, IModelBuilder<A205ReportModel>
    {
        private readonly ILogger _logger;
        /// <summary>
        /// Build sets these fields on every call; BuildReportData and MapData read them instead of
        /// taking parameters.
        /// </summary>
        private IMessage _ilrMessage;
        private FM36Global _fm36Data;
        private ReferenceDataRoot _referenceDataRoot;
        private int _returnPeriod;

        public A205ModelBuilder(ILogger logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// Steps run in order: the header, then the rows, then the counts, because the counts read
        /// the finished rows.
        /// </summary>
        public A205ReportModel Build(IReportServiceContext reportServiceContext, IReportServiceDependentData reportServiceDependentData)
        {
            var model = new A205ReportModel();

            // The message and the reference data must be present, because their members are read
            // without null checks; the FM36 output is read once any row is built.
            _ilrMessage = reportServiceDependentData.Get<IMessage>();
            _fm36Data = reportServiceDependentData.Get<FM36Global>();
            _referenceDataRoot = reportServiceDependentData.Get<ReferenceDataRoot>();

            // If Organisations is null or no UKPRN matches, the name is empty rather than null.
            model.ProviderName = _referenceDataRoot.Organisations?.FirstOrDefault(o => o.UKPRN == reportServiceContext.Ukprn)?.Name ?? string.Empty;
            model.Ukprn = reportServiceContext.Ukprn.ToString();
            // Stays null when the reporting filename is null, because ExtractFileName uses
            // null-conditional access.
            model.IlrFile = ExtractFileName(reportServiceContext.IlrReportingFilename);
            model.LastIlrFileUpdate = reportServiceContext.LastIlrFileUpdate;
            model.Year = "2026/27";

            // Must be set before BuildReportData, because every payment sum in MapData reads
            // _returnPeriod.
            _returnPeriod = reportServiceContext.ReturnPeriod;
            BuildReportData(model);

            model.RecordCount = model.TabData.Count;
            // A learner with several deliveries gives several records but counts once: rows for
            // L1, L1 and L2 give RecordCount 3 and LearnerCount 2.
            model.LearnerCount = model.TabData.DistinctBy(lm => lm.LearnRefNumber).Count();

            return model;
        }

        /// <summary>
        /// The == true test drops learners whose deliveries are null, so the inner loop never meets
        /// a null collection. ToDictionary throws if two kept learners share a LearnRefNumber.
        /// </summary>
        private void BuildReportData(A205ReportModel model)
        {
            // As in A103: every delivery of each learner that has at least one FM36 delivery.
            var tabData = _ilrMessage.Learners?
                .Where(l => l.LearningDeliveries?.Any(ld => ld.FundModel == 36) == true)
                .ToDictionary(l => l.LearnRefNumber);

            // Null only when the message has no learner collection; the tab then keeps its header
            // with no rows.
            if (tabData is null)
            {
                return;
            }

            foreach (var learner in tabData)
            {
                // Deliveries with other funding models also get a row; with no matching FM36
                // delivery their FM36 columns are null, and TotalFunding and TotalFM36Earnings are
                // 0.
                foreach (var learningDelivery in learner.Value.LearningDeliveries)
                {
                    model.TabData.Add(MapData(learner.Value, learningDelivery));
                }
            }
        }

        /// <summary>
        /// Builds one row. Any exception is logged and rethrown, so one failing delivery stops the
        /// whole build.
        /// </summary>
        private A205Model MapData(ILearner learner, ILearningDelivery learningDelivery)
        {
            try
            {
                // A null FM36 learner list or no match gives null here, and so a null delivery
                // below; two FM36 learners with this reference make SingleOrDefault throw.
                var fm36Learner = _fm36Data.Learners?.SingleOrDefault(l => l.LearnRefNumber == learner.LearnRefNumber);
                // Null means this aim has no FM36 output, which leaves the age, the funding line
                // and every FM36 payment column null.
                var fm36Delivery = fm36Learner?.LearningDeliveries?.SingleOrDefault(ld => ld.AimSeqNumber == learningDelivery.AimSeqNumber);
                // The first status is the one that applied on the aim start; the subsequent one is
                // the first change after it.
                var employmentStatus = learner.LearnerEmploymentStatuses?
                    .Where(stat => stat.DateEmpStatApp <= learningDelivery.LearnStartDate)
                    .OrderByDescending(stat => stat.DateEmpStatApp)
                    .FirstOrDefault();
                // The filter is strictly later, so a status dated on the start date is the
                // starting status. For statuses dated day 10, 20 and 30 and a start on day 20, the
                // status is day 20 and the subsequent one is day 30.
                var subsequentEmploymentStatus = learner.LearnerEmploymentStatuses?
                    .Where(stat => stat.DateEmpStatApp > learningDelivery.LearnStartDate)
                    .OrderBy(stat => stat.DateEmpStatApp)
                    .FirstOrDefault();

                // TotalFunding adds the MathEngOnProgPayment, MathEngBalPayment and
                // LearnSuppFundCash sums, each taken as 0 without an FM36 delivery, so it is never
                // null. Each monitoring lookup by letter uses SingleOrDefault: none gives null,
                // and two entries with the same letter throw.
                var tabModel = new A205Model
                {
                    LearnRefNumber = learner.LearnRefNumber,
                    ULN = learner.ULN,
                    FamilyName = learner.FamilyName,
                    GivenNames = learner.GivenNames,
                    DateOfBirth = learner.DateOfBirthNullable?.ToString(DateFormat),
                    AgeAtProgrammeStart = fm36Delivery?.LearningDeliveryValues.AgeAtProgStart,
                    FundingLine = fm36Delivery?.LearningDeliveryValues.LearnDelInitialFundLineType,
                    FundingModel = learningDelivery.FundModel,
                    ProgrammeType = learningDelivery.ProgTypeNullable,
                    LearningAimReference = learningDelivery.LearnAimRef,
                    ApprenticeshipStandardCode = learningDelivery.StdCodeNullable,
                    LearningStartDate = learningDelivery.LearnStartDate.ToString(DateFormat),
                    LearningPlannedEndDate = learningDelivery.LearnPlanEndDate.ToString(DateFormat),
                    LearningActualEndDate = learningDelivery.LearnActEndDateNullable?.ToString(DateFormat),
                    CompletionStatus = learningDelivery.CompStatus,
                    Outcome = learningDelivery.OutcomeNullable,
                    WithdrawalReason = learningDelivery.WithdrawReasonNullable,
                    SubcontractedOrPartnershipUKPRN = learningDelivery.PartnerUKPRNNullable,
                    EmploymentStatus = employmentStatus?.EmpStat,
                    DateEmploymentStatusApplies = employmentStatus?.DateEmpStatApp.ToString(DateFormat),
                    SelfEmploymentIndicator = MonitoringCode(employmentStatus, "SEI"),
                    EmploymentIntensityIndicator = MonitoringCode(employmentStatus, "EII"),
                    BenefitStatusIndicator = MonitoringCode(employmentStatus, "BSI"),
                    OtherEmploymentType = MonitoringCode(employmentStatus, "OET"),
                    SubsequentEmploymentStatus = subsequentEmploymentStatus?.EmpStat,
                    DateSubsequentEmploymentStatusApplies = subsequentEmploymentStatus?.DateEmpStatApp.ToString(DateFormat),
                    SubsequentSelfEmploymentIndicator = MonitoringCode(subsequentEmploymentStatus, "SEI"),
                    SubsequentEmploymentIntensityIndicator = MonitoringCode(subsequentEmploymentStatus, "EII"),
                    SubsequentBenefitStatusIndicator = MonitoringCode(subsequentEmploymentStatus, "BSI"),
                    SubsequentOtherEmploymentType = MonitoringCode(subsequentEmploymentStatus, "OET"),
                    TotalFunding = SumPayments(_returnPeriod, "MathEngOnProgPayment", fm36Delivery).GetValueOrDefault()
                        + SumPayments(_returnPeriod, "MathEngBalPayment", fm36Delivery).GetValueOrDefault()
                        + SumPayments(_returnPeriod, "LearnSuppFundCash", fm36Delivery).GetValueOrDefault(),
                    FM36AppInstalments = SumPayments(_returnPeriod, PeriodisedValuesAttributeNameConstants.FM36ApprenticeshipInstallmentsAttributeNames, fm36Delivery),
                    FM36AppCompletion = SumPayments(_returnPeriod, "ProgrammeAimCompletionPayment", fm36Delivery),
                    FM36UpliftYoungApp = SumPayments(_returnPeriod, PeriodisedValuesAttributeNameConstants.FM36UpliftYoungAppAttributeNames, fm36Delivery),
                    FM36AdditionalYoungApp = SumPayments(_returnPeriod, PeriodisedValuesAttributeNameConstants.FM36AdditionalYoungAppAttributeNames, fm36Delivery),
                    FM36AdditionalDisadvantage = SumPayments(_returnPeriod, PeriodisedValuesAttributeNameConstants.FM36AdditionalDisadvantageAttributeNames, fm36Delivery),
                    FM36AdditionalCareLeaverBursary = SumPayments(_returnPeriod, "LearnDelLearnAddPayment", fm36Delivery),
                    ProviderSpecifiedLearnerMonitoringA = learner.ProviderSpecLearnerMonitorings?.SingleOrDefault(mon => mon.ProvSpecLearnMonOccur == "A")?.ProvSpecLearnMon,
                    ProviderSpecifiedLearnerMonitoringB = learner.ProviderSpecLearnerMonitorings?.SingleOrDefault(mon => mon.ProvSpecLearnMonOccur == "B")?.ProvSpecLearnMon,
                    ProviderSpecifiedDeliveryMonitoringA = learningDelivery.ProviderSpecDeliveryMonitorings?.SingleOrDefault(mon => mon.ProvSpecDelMonOccur == "A")?.ProvSpecDelMon,
                    ProviderSpecifiedDeliveryMonitoringB = learningDelivery.ProviderSpecDeliveryMonitorings?.SingleOrDefault(mon => mon.ProvSpecDelMonOccur == "B")?.ProvSpecDelMon,
                    ProviderSpecifiedDeliveryMonitoringC = learningDelivery.ProviderSpecDeliveryMonitorings?.SingleOrDefault(mon => mon.ProvSpecDelMonOccur == "C")?.ProvSpecDelMon,
                    ProviderSpecifiedDeliveryMonitoringD = learningDelivery.ProviderSpecDeliveryMonitorings?.SingleOrDefault(mon => mon.ProvSpecDelMonOccur == "D")?.ProvSpecDelMon,
                    SoftwareSupplierAimIdentifier = learningDelivery.SWSupAimId
                };

                // Computed after the initializer because it reads the row's own FM36 columns, with
                // each null counted as 0; instalments 600, completion null and disadvantage 100
                // give 700.
                tabModel.TotalFM36Earnings = tabModel.FM36AppInstalments.GetValueOrDefault() + tabModel.FM36AppCompletion.GetValueOrDefault() + tabModel.FM36UpliftYoungApp.GetValueOrDefault()
                    + tabModel.FM36AdditionalYoungApp.GetValueOrDefault() + tabModel.FM36AdditionalDisadvantage.GetValueOrDefault() + tabModel.FM36AdditionalCareLeaverBursary.GetValueOrDefault();

                return tabModel;
            }
            catch (Exception ex)
            {
                // Logged here and then rethrown by the bare throw, which keeps the original stack
                // trace for the caller.
                _logger.LogError(ex.Message, ex);
                throw;
            }
        }

        /// <summary>
        /// The status's single monitoring code of the given type; null when there is none.
        /// </summary>
        private static int? MonitoringCode(ILearnerEmploymentStatus employmentStatus, string esmType)
        {
            // A null status also gives null, for example when no status is dated on or before the
            // aim start; two entries of one type make SingleOrDefault throw.
            return employmentStatus?.EmploymentStatusMonitorings?.SingleOrDefault(mon => mon.ESMType == esmType)?.ESMCode;
        }
    }
}
