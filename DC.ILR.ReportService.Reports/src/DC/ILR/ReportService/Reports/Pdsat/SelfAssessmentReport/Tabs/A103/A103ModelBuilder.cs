/*
 * Builds the A103 tab of the self-assessment report as one row per learning aim, for learners who
 * have at least one aim with fund model 36. The row joins the ILR message with FM36 earnings and
 * reference-data aim details. Build loads the three inputs into fields and fills the header.
 * BuildReportData then walks the learners, and MapData turns each delivery into a row and adds up
 * its totals. Because the inputs and the return period sit in instance fields that each Build
 * overwrites, one instance running two builds at once would mix their data.
 */
using System;
using ESFA.DC.Logging.Interfaces;
using DC.ILR.Model.Interface;
using DC.ILR.ReportService.Service.Interface;
using DC.ILR.ReportService.Reports.Pdsat.SelfAssessmentReport.Models;
using DC.ILR.ReportService.Models.Fm36;
using DC.ILR.ReportService.Models.ReferenceData;
using System.Linq;
using DC.ILR.ReportService.Reports.Constants;

namespace DC.ILR.ReportService.Reports.Pdsat.SelfAssessmentReport.Tabs.A103
{
    /// <summary>
    /// Keeps the current Build's inputs in fields so that MapData, called once per row, can read
    /// them without passing them through BuildReportData.
    /// </summary>
    public class A103ModelBuilder : BaseTabModelBuilder, IModelBuilder<A103ReportModel>
    {
        /// <summary>
        /// Used only in MapData's catch block, to record a failing row before the exception
        /// propagates.
        /// </summary>
        private readonly ILogger _logger;
        /// <summary>
        /// These three fields are assigned at the start of every Build and read by MapData, so they
        /// hold the data of the most recent Build call.
        /// </summary>
        private IMessage _ilrMessage;
        private FM36Global _fm36Data;
        private ReferenceDataRoot _referenceDataRoot;
        /// <summary>
        /// Passed to every SumPayments call, so each payment column is worked out against the
        /// period of the current return.
        /// </summary>
        private int _returnPeriod;

        public A103ModelBuilder(ILogger logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// Returns a model whose header comes from the context and reference data, whose rows come
        /// from BuildReportData, and whose counts are taken from those rows. An exception thrown
        /// while mapping any row leaves Build without a result.
        /// </summary>
        public A103ReportModel Build(IReportServiceContext reportServiceContext, IReportServiceDependentData reportServiceDependentData)
        {
                // BuildReportData adds to model.TabData and the counts read it, so the model must
                // create its TabData list when it is constructed.
                var model = new A103ReportModel();

                // These fields must be set before BuildReportData runs, because MapData reads them
                // for every row.
                _ilrMessage = reportServiceDependentData.Get<IMessage>();
                _fm36Data = reportServiceDependentData.Get<FM36Global>();
                _referenceDataRoot = reportServiceDependentData.Get<ReferenceDataRoot>();

                // A provider missing from reference data gives an empty name, not an error.
                var providerName = _referenceDataRoot.Organisations?.FirstOrDefault(o => o.UKPRN == reportServiceContext.Ukprn)?.Name ?? string.Empty;

                model.ProviderName = providerName;
                model.Ukprn = reportServiceContext.Ukprn.ToString();
                model.IlrFile = ExtractFileName(reportServiceContext.IlrReportingFilename);
                model.LastIlrFileUpdate = reportServiceContext.LastIlrFileUpdate;
                // The year label is fixed text and does not follow the return's collection.
                model.Year = "2026/27";

                // Stored before BuildReportData because MapData reads it; moving it later would
                // give the first call 0 and later calls the previous return's period.
                _returnPeriod = reportServiceContext.ReturnPeriod;
                BuildReportData(model);

                // One row per delivery: two learners with three aims and one aim give RecordCount
                // 4, while LearnerCount below gives 2.
                model.RecordCount = model.TabData.Count;
                // A learner with several aims gives several rows but counts once here.
                model.LearnerCount = model.TabData.DistinctBy(lm => lm.LearnRefNumber).Count();

                return model;
        }

        /// <summary>
        /// Fills model.TabData in place rather than returning rows. A learner's aims are added in
        /// the order of that learner's LearningDeliveries.
        /// </summary>
        private void BuildReportData(A103ReportModel model)
        {
            // Only learners with at least one FM36 delivery are kept, but every delivery of such a
            // learner becomes a row, including non-FM36 aims. ToDictionary throws on a repeated
            // learner reference.
            var tabData = _ilrMessage.Learners?
                .Where(l => l.LearningDeliveries?.Any(ld => ld.FundModel == 36) == true)
                .ToDictionary(l => l.LearnRefNumber);

            // A message without learners leaves TabData empty, so both counts come out as zero.
            if (tabData is null)
            {
                // The model is left exactly as Build set it, with no rows added.
                return;
            }

            foreach (var learner in tabData)
            {
                // LearningDeliveries cannot be null here, because the filter kept only learners
                // whose delivery list answered Any with true.
                foreach (var learningDelivery in learner.Value.LearningDeliveries)
                {
                    // MapData either returns a complete row or throws, so a partly filled row is
                    // never added.
                    model.TabData.Add(MapData(learner.Value, learningDelivery));
                }
            }
        }

        /// <summary>
        /// Matches the delivery to FM36 data by learner reference and then by aim sequence number
        /// within that learner, and to reference data by aim reference. When no FM36 delivery
        /// matches, AgeAtStartOfProgramme and FundingLine are null and SumPayments receives null.
        /// </summary>
        private A103Model MapData(ILearner learner, ILearningDelivery learningDelivery)
        {
            // The try block covers every lookup and every field, so any throwing SingleOrDefault
            // below also goes through the log-and-rethrow path.
            try
            {
                // SingleOrDefault throws if FM36 holds two learners with this reference or two
                // deliveries with one sequence number; the catch below logs that and rethrows, so
                // the whole tab fails rather than one row.
                var fm36Learner = _fm36Data.Learners?.SingleOrDefault(l => l.LearnRefNumber == learner.LearnRefNumber);
                // When no FM36 learner matches, fm36Learner is null and this yields a null
                // delivery instead of throwing.
                var fm36Delivery = fm36Learner?.LearningDeliveries?.SingleOrDefault(ld => ld.AimSeqNumber == learningDelivery.AimSeqNumber);
                // Also throws if reference data lists the same aim reference twice. A missing aim
                // leaves the title and level blank.
                var larsDelivery = _referenceDataRoot?.LARSLearningDeliveries?.SingleOrDefault(ld => ld.LearnAimRef == learningDelivery.LearnAimRef);
                // Picks the latest employment status dated on or before the aim start, the status
                // that applied on the first day of learning; a later change is not used here.
                var currentEmploymentStatus = learner.LearnerEmploymentStatuses?
                    .Where(stat => stat.DateEmpStatApp <= learningDelivery.LearnStartDate)
                    .OrderByDescending(stat => stat.DateEmpStatApp)
                    .FirstOrDefault();
                // Like employment, prior attainment must date on or before the aim start; the most
                // recent such record supplies the prior level.
                var priorAttainment = learner.LearnerPriorAttains?
                    .Where(att => att.DateLevelApp <= learningDelivery.LearnStartDate)
                    .OrderByDescending(att => att.DateLevelApp)
                    .FirstOrDefault();

                // Dates are formatted with DateFormat, and missing nullable dates give null. The
                // planned duration casts TotalDays to int, so a 1.5-day span gives 1 and an end
                // before the start gives a negative number. The EEF and LDM codes are joined with
                // commas: codes 2 and 4 give "2,4", and none gives an empty string. Two RES
                // entries, or two monitoring records with the same occurrence letter, make
                // SingleOrDefault throw. CountOfEmployers counts every employment status record,
                // including those dated after the aim start.
                var tabModel = new A103Model
                {
                    LearnRefNumber = learner.LearnRefNumber,
                    ULN = learner.ULN,
                    FamilyName = learner.FamilyName,
                    GivenNames = learner.GivenNames,
                    DateOfBirth = learner.DateOfBirthNullable?.ToString(DateFormat),
                    AgeAtStartOfProgramme = fm36Delivery?.LearningDeliveryValues.AgeAtProgStart,
                    AgeAtAimStart = CalculateAge(learner.DateOfBirthNullable, learningDelivery.LearnStartDate),
                    PriorLevelOnEnrolment = priorAttainment?.PriorLevel,
                    FundingLine = fm36Delivery?.LearningDeliveryValues.LearnDelInitialFundLineType,
                    ProgrammePlannedDurationDays = ((int)(learningDelivery.LearnPlanEndDate - learningDelivery.LearnStartDate).TotalDays).ToString(),
                    ProgrammeType = learningDelivery.ProgTypeNullable,
                    AimType = learningDelivery.AimType,
                    AimSequenceNumber = learningDelivery.AimSeqNumber,
                    LearningAimReference = learningDelivery.LearnAimRef,
                    LearningAimTitle = larsDelivery?.LearnAimRefTitle,
                    AimLevel = larsDelivery?.NotionalNVQLevelv2,
                    ApprenticeshipStandardCode = learningDelivery.StdCodeNullable,
                    RestartIndicator = learningDelivery.LearningDeliveryFAMs?.SingleOrDefault(fam => fam.LearnDelFAMType == "RES")?.LearnDelFAMCode,
                    FundingAdjustmentForPriorLearning = learningDelivery.PriorLearnFundAdjNullable,
                    OtherFundingAdjustment = learningDelivery.OtherFundAdjNullable,
                    LearningStartDate = learningDelivery.LearnStartDate.ToString(DateFormat),
                    OriginalLearningStartDate = learningDelivery.OrigLearnStartDateNullable?.ToString(DateFormat),
                    LearningPlannedEndDate = learningDelivery.LearnPlanEndDate.ToString(DateFormat),
                    LearningActualEndDate = learningDelivery.LearnActEndDateNullable?.ToString(DateFormat),
                    AchievementDate = learningDelivery.AchDateNullable?.ToString(DateFormat),
                    CompletionStatus = learningDelivery.CompStatus,
                    Outcome = learningDelivery.OutcomeNullable,
                    WithdrawalReason = learningDelivery.WithdrawReasonNullable,
                    SubcontractedOrPartnershipUKPRN = learningDelivery.PartnerUKPRNNullable,
                    DeliveryLocationPostcode = learningDelivery.DelLocPostCode,
                    EndPointAssessmentOrganisation = learningDelivery.EPAOrgID,
                    EligibilityEnhancedAppFunding = learningDelivery.LearningDeliveryFAMs != null ? 
                        string.Join(",", learningDelivery.LearningDeliveryFAMs.Where(fam => fam.LearnDelFAMType == "EEF").Select(fam => fam.LearnDelFAMCode)) : 
                        string.Empty,
                    EmploymentStatus = currentEmploymentStatus?.EmpStat,
                    DateEmploymentStatusApplies = currentEmploymentStatus?.DateEmpStatApp.ToString(DateFormat),
                    EmployerIdentifier = currentEmploymentStatus?.EmpIdNullable,
                    SmallEmployer = currentEmploymentStatus?.EmploymentStatusMonitorings != null ? 
                        string.Join(",", currentEmploymentStatus.EmploymentStatusMonitorings
                            .Where(mon => mon.ESMType == "SEM")
                            .Select(mon => mon.ESMCode.ToString())) : 
                        string.Empty,
                    OtherEmploymentType = currentEmploymentStatus?.EmploymentStatusMonitorings != null ? 
                        string.Join(",", currentEmploymentStatus.EmploymentStatusMonitorings
                            .Where(mon => mon.ESMType == "OET")
                            .Select(mon => mon.ESMCode.ToString())) : 
                        string.Empty,
                    CountOfEmployers = learner.LearnerEmploymentStatuses?.Count ?? 0,
                    LDM = learningDelivery.LearningDeliveryFAMs != null ? 
                        string.Join(",", learningDelivery.LearningDeliveryFAMs.Where(fam => fam.LearnDelFAMType == "LDM").Select(fam => fam.LearnDelFAMCode)) : 
                        string.Empty,
                    TotalTrainingPriceTNP1 = learningDelivery.AppFinRecords?
                        .Where(afr => afr.AFinType == "TNP" && afr.AFinCode == 1)
                        .OrderByDescending(afr => afr.AFinDate)
                        .FirstOrDefault()?.AFinAmount,
                    TotalAssessmentPriceTNP2 = learningDelivery.AppFinRecords?
                        .Where(afr => afr.AFinType == "TNP" && afr.AFinCode == 2)
                        .OrderByDescending(afr => afr.AFinDate)
                        .FirstOrDefault()?.AFinAmount,
                    ResidualTrainingPriceTNP3 = learningDelivery.AppFinRecords?
                        .Where(afr => afr.AFinType == "TNP" && afr.AFinCode == 3)
                        .OrderByDescending(afr => afr.AFinDate)
                        .FirstOrDefault()?.AFinAmount,
                    ResidualAssessmentPriceTNP4 = learningDelivery.AppFinRecords?
                        .Where(afr => afr.AFinType == "TNP" && afr.AFinCode == 4)
                        .OrderByDescending(afr => afr.AFinDate)
                        .FirstOrDefault()?.AFinAmount,
                    TotalTrainingPaymentsPMR1 = learningDelivery.AppFinRecords?.Where(afr => afr.AFinType == "PMR" && afr.AFinCode == 1)
                            .OrderByDescending(afr => afr.AFinDate)
                            .FirstOrDefault()?.AFinAmount,
                    TotalAssessmentPaymentsPMR2 = learningDelivery.AppFinRecords?.Where(afr => afr.AFinType == "PMR" && afr.AFinCode == 2)
                            .OrderByDescending(afr => afr.AFinDate)
                            .FirstOrDefault()?.AFinAmount,
                    TotalEmployerPaymentsReimbursedPMR3 = learningDelivery.AppFinRecords?.Where(afr => afr.AFinType == "PMR" && afr.AFinCode == 3)
                            .OrderByDescending(afr => afr.AFinDate)
                            .FirstOrDefault()?.AFinAmount,
                    OnProgrammePayments = SumPayments(_returnPeriod, "MathEngOnProgPayment", fm36Delivery),
                    BalancingPayment = SumPayments(_returnPeriod, "MathEngBalPayment", fm36Delivery),
                    LearningSupportPayments = SumPayments(_returnPeriod, "LearnSuppFundCash", fm36Delivery),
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

                // Missing parts count as zero in these totals: TNP1 12000 with no TNP2 gives
                // 12000. A total is therefore 0, never null, even when every part is absent.
                tabModel.TotalNegotiatedPrice = tabModel.TotalTrainingPriceTNP1.GetValueOrDefault() + tabModel.TotalAssessmentPriceTNP2.GetValueOrDefault();
                // Each TNP part is the amount of the latest-dated record with that code, not a sum
                // over records. TNP3 records of 8000 and a later 6000 give 6000, which is then
                // added to TNP4.
                tabModel.ResidualTotalNegotiatedPrice = tabModel.ResidualTrainingPriceTNP3.GetValueOrDefault() + tabModel.ResidualAssessmentPriceTNP4.GetValueOrDefault();
                // Only PMR1 and PMR2 are added, and PMR3 is shown but left out of the total. Each
                // part is again the latest-dated record, so PMR1 records of 500 and a later 700
                // give 700, not 1200.
                tabModel.TotalPayments = tabModel.TotalTrainingPaymentsPMR1.GetValueOrDefault() + tabModel.TotalAssessmentPaymentsPMR2.GetValueOrDefault();
                // TotalFunding adds only the maths and English on-programme, balancing and
                // learning support sums; TotalFM36Earnings below adds the six FM36 earning
                // columns.
                tabModel.TotalFunding = tabModel.OnProgrammePayments.GetValueOrDefault() + tabModel.BalancingPayment.GetValueOrDefault() + tabModel.LearningSupportPayments.GetValueOrDefault();
                // Instalments of 1000 and a completion payment of 250, with the other four columns
                // null, give 1250.
                tabModel.TotalFM36Earnings = tabModel.FM36AppInstalments.GetValueOrDefault() + tabModel.FM36AppCompletion.GetValueOrDefault() + tabModel.FM36UpliftYoungApp.GetValueOrDefault()
                    + tabModel.FM36AdditionalYoungApp.GetValueOrDefault() + tabModel.FM36AdditionalDisadvantage.GetValueOrDefault() + tabModel.FM36AdditionalCareLeaverBursary.GetValueOrDefault();

                return tabModel;
            }
            catch (Exception ex)
            {
                // Logged here before rethrowing so the failing learner's error is recorded, then
                // the build of the tab stops.
                _logger.LogError(ex.Message, ex);
                // A bare throw rethrows the same exception with its original stack trace, so
                // callers of Build see where inside the row mapping it failed.
                throw;
            }
        }
    }
}
