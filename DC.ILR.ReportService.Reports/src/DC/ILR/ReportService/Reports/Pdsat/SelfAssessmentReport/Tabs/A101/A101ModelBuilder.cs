/*
 * Builds the A101 tab of a self-assessment report, with one row for each ILR learning delivery
 * funded under fund model 35 or 38. Each row is filled from the learner record, the FM35 or FM38
 * funding output and LARS reference data. Build loads the ILR message, both funding outputs and
 * the reference data into instance fields and fills the header values. BuildReportData then walks
 * the learners, and MapData turns each delivery into a row, using SumPayments for the periodised
 * funding totals up to the stored return period. The mapping methods read that shared state, so
 * Build must fill it first, and concurrent Build calls on one instance would overwrite each
 * other's fields.
 */
using System;
using System.Linq;
using DC.ILR.Model.Interface;
using DC.ILR.ReportService.Models.Fm35;
using DC.ILR.ReportService.Models.Fm38;
using DC.ILR.ReportService.Models.ReferenceData;
using DC.ILR.ReportService.Reports.Pdsat.SelfAssessmentReport.Models;
using DC.ILR.ReportService.Service.Interface;
using ESFA.DC.Logging.Interfaces;
using FM35LearningDelivery = DC.ILR.ReportService.Models.Fm35.LearningDelivery;
using FM38LearningDelivery = DC.ILR.ReportService.Models.Fm38.LearningDelivery;

namespace DC.ILR.ReportService.Reports.Pdsat.SelfAssessmentReport.Tabs.A101;

public class A101ModelBuilder : BaseTabModelBuilder, IModelBuilder<A101ReportModel>
{
    private readonly ILogger _logger;
    /// <summary>
    /// Only LARS category refs in this list are copied into the HGV aim category column. Any other
    /// categories on the aim are dropped.
    /// </summary>
    private static readonly int[] HgvAimCategories = [50, 51, 52];
    /// <summary>
    /// These fields are set by Build and read by MapData and SumPayments. They stay null until
    /// Build has run.
    /// </summary>
    private IMessage _ilrMessage;
    private FM35Global _fm35Data;
    private FM38Global _fm38Data;
    private ReferenceDataRoot _referenceDataRoot;
    /// <summary>
    /// The return period taken from the context, which SumPayments passes to the inherited
    /// SumPeriodValues for every periodised value.
    /// </summary>
    private int _returnPeriod;

    public A101ModelBuilder(ILogger logger)
    {
        _logger = logger;
    }

    public A101ReportModel Build(IReportServiceContext reportServiceContext, IReportServiceDependentData reportServiceDependentData)
    {
        var model = new A101ReportModel();

        _ilrMessage = reportServiceDependentData.Get<IMessage>();
        _fm35Data = reportServiceDependentData.Get<FM35Global>();
        _fm38Data = reportServiceDependentData.Get<FM38Global>();
        _referenceDataRoot = reportServiceDependentData.Get<ReferenceDataRoot>();

        // If several organisations share the UKPRN, the first one wins. If none matches, the name
        // is an empty string rather than null.
        var providerName = _referenceDataRoot.Organisations.FirstOrDefault(o => o.UKPRN == reportServiceContext.Ukprn)?.Name ?? string.Empty;

        model.ProviderName = providerName;
        model.Ukprn = reportServiceContext.Ukprn.ToString();
        model.IlrFile = ExtractFileName(reportServiceContext.IlrReportingFilename);
        model.LastIlrFileUpdate = reportServiceContext.LastIlrFileUpdate;
        // The year is a fixed literal and is not derived from the context or the ILR file.
        model.Year = "2026/27";

        _returnPeriod = reportServiceContext.ReturnPeriod;

        // The counts below read TabData, so they are only correct once this has filled it.
        BuildReportData(model);

        // RecordCount counts delivery rows, while LearnerCount counts distinct learner refs. For
        // example, one learner with three FM35 aims gives RecordCount 3 and LearnerCount 1.
        model.RecordCount = model.TabData.Count;

        model.LearnerCount = model.TabData
            .DistinctBy(lm => lm.LearnRefNumber)
            .Count();

        return model;
    }

    private void BuildReportData(A101ReportModel model)
    {
        // Learners are chosen if any of their deliveries has fund model 35 or 38, and only those
        // deliveries are mapped. ToDictionary throws if two learners share a LearnRefNumber.
        var learners = _ilrMessage.Learners?
            .Where(l => l.LearningDeliveries?.Any(ld => ld.FundModel == 35 ||
                                                        ld.FundModel == 38)
                        ?? false)
            .ToDictionary(l => l.LearnRefNumber);

        // This is null only when the message has no Learners collection. The tab is then left
        // empty and both counts come out as 0.
        if (learners is null)
        {
            return;
        }

        foreach (var learner in learners)
        {
            // The fund model filter is applied again because a selected learner may also have
            // deliveries under other fund models, and those must not produce rows.
            foreach (var learningDelivery in learner.Value.LearningDeliveries.Where(ld => ld.FundModel == 35 || ld.FundModel == 38))
            {
                model.TabData.Add(MapData(learner.Value, learningDelivery));
            }
        }
    }

    private A101Model MapData(ILearner learner, ILearningDelivery learningDelivery)
    {
        // Only fund models 35 and 38 reach this method, so false here means the delivery is FM38.
        var fundModel35 = learningDelivery.FundModel == 35;
        int? age = null;
        // Age is only reported for programme type 33. For any other programme type both age
        // columns stay null.
        var programmeTypeCondition = learningDelivery.ProgTypeNullable == 33;

        // The funding output learner is matched by LearnRefNumber, then its delivery by
        // AimSeqNumber. SingleOrDefault throws on duplicates, and these lookups sit outside the
        // try, so such an exception propagates without being logged here.
        var fm35Learner = _fm35Data.Learners?.SingleOrDefault(l => l.LearnRefNumber == learner.LearnRefNumber);
        var fm38Learner = _fm38Data.Learners?.SingleOrDefault(l => l.LearnRefNumber == learner.LearnRefNumber);

        FM35LearningDelivery? fm35Delivery = fm35Learner?.LearningDeliveries?.SingleOrDefault(ld => ld.AimSeqNumber == learningDelivery.AimSeqNumber);
        FM38LearningDelivery? fm38Delivery = fm38Learner?.LearningDeliveries?.SingleOrDefault(ld => ld.AimSeqNumber == learningDelivery.AimSeqNumber);

        // A LearnAimRef that appears more than once in the LARS data makes SingleOrDefault throw.
        // A missing aim leaves the title, level and HGV category without values.
        var ldAim = _referenceDataRoot?.LARSLearningDeliveries?.SingleOrDefault(ld => ld.LearnAimRef == learningDelivery.LearnAimRef);

        // Picks the latest employment status dated on or before the aim's start date, the one
        // that applied on the first day of learning. It is null if every status postdates the start.
        var currentEmpStat = learner.LearnerEmploymentStatuses?
            .Where(stat => stat.DateEmpStatApp <= learningDelivery.LearnStartDate)
            .OrderByDescending(stat => stat.DateEmpStatApp)
            .FirstOrDefault();

        // Age is taken from the funding output that matches the delivery's own fund model, so an
        // FM38 delivery never reads FM35 values.
        if (programmeTypeCondition)
        {
            age = fundModel35
                ? fm35Delivery?.LearningDeliveryValue?.AgeAimStart
                : fm38Delivery?.LearningDeliveryValue?.AgeAimStart;
        }

        var record = new A101Model();

        // Each FAM, monitoring and benefit status lookup below uses SingleOrDefault. For example,
        // two SOF FAMs on one delivery throw here, which is logged and then rethrown.
        try
        {
            record.LearnRefNumber = learner.LearnRefNumber;
            record.ULN = learner.ULN;
            record.FamilyName = learner.FamilyName;
            record.GivenNames = learner.GivenNames;
            record.DateOfBirth = learner.DateOfBirthNullable?.ToString(DateFormat);
            record.PostcodePrior = learner.PostcodePrior;
            // Both age columns receive the same AgeAimStart value.
            record.AgeAtStartOfProgramme = age;
            record.AgeAtAimStart = age;
            record.SourceOfFunding = learningDelivery.LearningDeliveryFAMs?.SingleOrDefault(fam => fam.LearnDelFAMType == "SOF")?.LearnDelFAMCode;
            record.PriorLevelOnEnrolment = string.Empty;
            record.FundingLine = fundModel35 ? fm35Delivery?.LearningDeliveryValue?.FundLine : fm38Delivery?.LearningDeliveryValue?.FundLine;
            record.ProgrammeType = learningDelivery.ProgTypeNullable;
            record.AimType = learningDelivery.AimType;
            record.AimSequenceNumber = learningDelivery.AimSeqNumber;
            record.LearningAimReference = learningDelivery.LearnAimRef;
            record.LearningAimTitle = ldAim?.LearnAimRefTitle;
            record.AimLevel = ldAim?.NotionalNVQLevelv2;
            record.RestartIndicator = learningDelivery.LearningDeliveryFAMs?.SingleOrDefault(fam => fam.LearnDelFAMType == "RES")?.LearnDelFAMCode;
            record.FundingAdjustmentForPriorLearning = learningDelivery.PriorLearnFundAdjNullable;
            record.OtherFundingAdjustment = learningDelivery.OtherFundAdjNullable;
            record.LearningStartDate = learningDelivery.LearnStartDate.ToString(DateFormat);
            record.OriginalLearningStartDate = learningDelivery.OrigLearnStartDateNullable?.ToString(DateFormat);
            record.LearningPlannedEndDate = learningDelivery.LearnPlanEndDate.ToString(DateFormat);
            record.LearningActualEndDate = learningDelivery.LearnActEndDateNullable?.ToString(DateFormat);
            record.AchievementDate = learningDelivery.AchDateNullable?.ToString(DateFormat);
            record.CompletionStatus = learningDelivery.CompStatus;
            record.Outcome = learningDelivery.OutcomeNullable;
            record.WithdrawalReason = learningDelivery.WithdrawReasonNullable;
            record.SubcontractedOrPartnershipUKPRN = learningDelivery.PartnerUKPRNNullable;
            record.DeliveryLocationPostcode = learningDelivery.DelLocPostCode;
            record.LearningStartDatePostcode = learningDelivery.LSDPostcode;
            record.FullOrCoFundingIndicator = learningDelivery.LearningDeliveryFAMs?.SingleOrDefault(fam => fam.LearnDelFAMType == "FFI")?.LearnDelFAMCode;
            record.EligibilityForEnhancedApprenticeshipFunding = learningDelivery.LearningDeliveryFAMs?.SingleOrDefault(fam => fam.LearnDelFAMType == "EEF")?.LearnDelFAMCode;
            record.EmploymentStatusOnFirstDayOfLearning = currentEmpStat?.EmpStat;
            record.EmployerIdentifierOnFirstDayOfLearning = currentEmpStat?.EmpIdNullable;
            record.BenefitStatusIndicatorOnFirstDayOfLearning = currentEmpStat?.EmploymentStatusMonitorings?.SingleOrDefault(mon => mon.ESMType == "BSI")?.ESMCode;
            // LDM and DAM codes may repeat, so all codes of the type are joined with commas. For
            // example, two LDM codes 034 and 347 give "034,347". The result is an empty string
            // when there are no FAMs or none of that type.
            record.LDM = learningDelivery.LearningDeliveryFAMs != null ? string.Join(",", learningDelivery.LearningDeliveryFAMs.Where(fam => fam.LearnDelFAMType == "LDM").Select(fam => fam.LearnDelFAMCode)) : string.Empty;
            record.DAM = learningDelivery.LearningDeliveryFAMs != null ? string.Join(",", learningDelivery.LearningDeliveryFAMs.Where(fam => fam.LearnDelFAMType == "DAM").Select(fam => fam.LearnDelFAMCode)) : string.Empty;
            // For example, an aim with categories 50 and 9 yields "50", and an aim with no listed
            // category yields an empty string.
            record.HGVAimCategory = ldAim?.LARSLearningDeliveryCategories != null ? string.Join(",", ldAim.LARSLearningDeliveryCategories.Where(cat => HgvAimCategories.Contains(cat.CategoryRef)).Select(cat => cat.CategoryRef.ToString())) : string.Empty;
            record.OnProgrammePayments = SumPayments("OnProgPayment", fundModel35, fm35Delivery, fm38Delivery);
            record.CompletionPayment = SumPayments("CompletionPayment", fundModel35, fm35Delivery, fm38Delivery);
            record.AchievementPayment = SumPayments("AchievePayment", fundModel35, fm35Delivery, fm38Delivery);
            record.BalancingPayment = SumPayments("BalancePayment", fundModel35, fm35Delivery, fm38Delivery);
            record.EmploymentOutcomePayment = SumPayments("EmpOutcomePay", fundModel35, fm35Delivery, fm38Delivery);
            record.LearningSupportPayments = SumPayments("LearnSuppFundCash", fundModel35, fm35Delivery, fm38Delivery);
            record.ProviderSpecifiedLearnerMonitoringA = learner.ProviderSpecLearnerMonitorings?.SingleOrDefault(mon => mon.ProvSpecLearnMonOccur == "A")?.ProvSpecLearnMon;
            record.ProviderSpecifiedLearnerMonitoringB = learner.ProviderSpecLearnerMonitorings?.SingleOrDefault(mon => mon.ProvSpecLearnMonOccur == "B")?.ProvSpecLearnMon;
            record.ProviderSpecifiedDeliveryMonitoringA = learningDelivery.ProviderSpecDeliveryMonitorings?.SingleOrDefault(mon => mon.ProvSpecDelMonOccur == "A")?.ProvSpecDelMon;
            record.ProviderSpecifiedDeliveryMonitoringB = learningDelivery.ProviderSpecDeliveryMonitorings?.SingleOrDefault(mon => mon.ProvSpecDelMonOccur == "B")?.ProvSpecDelMon;
            record.ProviderSpecifiedDeliveryMonitoringC = learningDelivery.ProviderSpecDeliveryMonitorings?.SingleOrDefault(mon => mon.ProvSpecDelMonOccur == "C")?.ProvSpecDelMon;
            record.ProviderSpecifiedDeliveryMonitoringD = learningDelivery.ProviderSpecDeliveryMonitorings?.SingleOrDefault(mon => mon.ProvSpecDelMonOccur == "D")?.ProvSpecDelMon;
            record.SoftwareSupplierAimIdentifier = learningDelivery.SWSupAimId;
            // Null payments count as zero, so TotalFunding is 0 rather than null when no funding
            // output was found.
            record.TotalFunding = record.OnProgrammePayments.GetValueOrDefault() +
                                  record.CompletionPayment.GetValueOrDefault() +
                                  record.AchievementPayment.GetValueOrDefault() +
                                  record.BalancingPayment.GetValueOrDefault() +
                                  record.EmploymentOutcomePayment.GetValueOrDefault() +
                                  record.LearningSupportPayments.GetValueOrDefault();
        }
        catch (Exception e)
        {
            _logger.LogError(e.Message, e);
            // A bare throw rethrows the original exception with its stack trace, so the whole
            // build fails instead of skipping the row.
            throw;
        }

        return record;
    }

    /// <summary>
    /// Returns null when the delivery's own fund model has no funding output delivery or no
    /// periodised values. Otherwise it sums SumPeriodValues over every periodised row with the
    /// given attribute name. When no row carries that name, the result is 0, not null.
    /// </summary>
    private decimal? SumPayments(string attributeName, bool fundModel35, FM35LearningDelivery? fm35Delivery, FM38LearningDelivery? fm38Delivery)
    {
        if ((fundModel35 && fm35Delivery?.LearningDeliveryPeriodisedValues is null) ||
            (!fundModel35 && fm38Delivery?.LearningDeliveryPeriodisedValues is null))
        {
            return null;
        }

        // The guard above has already ruled out null for whichever delivery is chosen here, so
        // each branch reads only its own model's values.
        return !fundModel35
            ? fm38Delivery.LearningDeliveryPeriodisedValues.Where(val => val.AttributeName == attributeName).Sum(val => SumPeriodValues(_returnPeriod, val))
            : fm35Delivery.LearningDeliveryPeriodisedValues.Where(val => val.AttributeName == attributeName).Sum(val => SumPeriodValues(_returnPeriod, val));
    }
}
