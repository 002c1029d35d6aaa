/*
 * Defines the string names of the entities and attributes that this funding code reads and writes,
 * plus one integer constant, and groups the names into three sequences: entity names, expected
 * input attribute names and expected output attribute names. Every sequence property builds a new
 * List on each get, so callers share no state and no call order is needed. Lookups see the string
 * values, not the field names. Most values equal their field names, but EmpStat maps to "EMPStat".
 * ConRefNumber is the only name listed as both an input and an output attribute.
 */
using System.Collections.Generic;

namespace RALNEZO.ILR.FundingService.FM37.Service.Constants;

/// <summary>
/// Static class holding only const fields and get-only static properties, so it cannot be
/// instantiated and carries no per-instance state. Because these are C# const fields, their values
/// are copied into each calling assembly at build time. Changing a value therefore needs those
/// callers rebuilt, while renaming a field alone leaves every matched string unchanged.
/// </summary>
public static class Attributes
{
    /// <summary>
    /// The only integer constant here; every other field is a string name. Code that filters by it
    /// compares against the number 37, not a string.
    /// </summary>
    public const int FundModel_37 = 37;

    /// <summary>
    /// Entity name strings, matched as written. "global" is lowercase while the other entity values
    /// are PascalCase, so any case-sensitive match must use exactly this spelling.
    /// </summary>
    public const string EntityGlobal = "global";
    public const string EntityLearner = "Learner";
    public const string EntityLearnerEmploymentStatus = "LearnerEmploymentStatus";
    public const string EntityLearningDelivery = "LearningDelivery";
    public const string EntityLearningDeliveryFAM = "LearningDeliveryFAM";
    /// <summary>
    /// Declared here but left out of EntityList, which holds the other nine entity names. Its
    /// attribute names (EarningsCode, EarningsDate, EarningsValue) appear only in
    /// ExpectedOutputAttributes.
    /// </summary>
    public const string EntityLearningDeliveryEarnings = "LearningDeliveryEarnings";
    public const string EntityFCSData = "FCSData";
    public const string EntitySLDContractDeliverableDates = "SLDContractDeliverableDates";
    public const string EntityLearningDeliveryLARSCategory = "LearningDeliveryLARSCategory";
    public const string EntitySkillsBootcampContracts = "SkillsBootcampContracts";

    /// <summary>
    /// Entity names as a sequence typed IEnumerable&lt;string&gt;, so callers see it as read-only
    /// unless they cast it. Order follows the list below: the global entity first, then
    /// learner-level entities, then delivery-level and contract-level entities.
    /// </summary>
    public static IEnumerable<string> EntityList
    {
        get
        {
            // A fresh List is built on every get. Two calls return two distinct objects, and a
            // caller that casts and adds to one list does not change what the next call returns.
            // Each call also allocates, so callers that read it often may cache the result.
            return new List<string>{EntityGlobal,
                                    EntityLearner,
                                    EntityLearnerEmploymentStatus,
                                    EntityLearningDelivery,
                                    EntityLearningDeliveryFAM,
                                    EntityFCSData,
                                    EntitySLDContractDeliverableDates,
                                    EntityLearningDeliveryLARSCategory,
                                    EntitySkillsBootcampContracts
            };
        }
    }

        
    /// <summary>
    /// Listed only in ExpectedOutputAttributes. It is not expected on input even though it sits
    /// among the input names declared here.
    /// </summary>
    public const string RulebaseVersion = "RulebaseVersion";
    public const string UKPRN = "UKPRN";
    public const string CurrFundYear = "CurrFundYear";
    public const string LearnRefNumber = "LearnRefNumber";
    public const string DateOfBirth = "DateOfBirth";
    public const string DateEmpStatApp = "DateEmpStatApp";
    /// <summary>
    /// The value "EMPStat" differs in case from the field name EmpStat. A lookup must use the
    /// value, so a case-sensitive comparison against "EmpStat" would not match.
    /// </summary>
    public const string EmpStat = "EMPStat";
    /// <summary>
    /// Four EmpStatMon_ names share one prefix and differ only by suffix (OET1, OET2, OET3, SEI).
    /// Each is a separate expected input attribute.
    /// </summary>
    public const string EmpStatMon_OET1 = "EmpStatMon_OET1";
    public const string EmpStatMon_OET2 = "EmpStatMon_OET2";
    public const string EmpStatMon_OET3 = "EmpStatMon_OET3";
    public const string EmpStatMon_SEI = "EmpStatMon_SEI";
    /// <summary>
    /// Learning delivery input names from AchDate to ProgType. All of them appear in
    /// ExpectedInputAttributes and none in ExpectedOutputAttributes.
    /// </summary>
    public const string AchDate = "AchDate";
    public const string AimSeqNumber = "AimSeqNumber";
    public const string AimType = "AimType";
    public const string CompStatus = "CompStatus";
    /// <summary>
    /// The one name found in both the input and output lists. Removing it from either list changes
    /// only that side's expectations.
    /// </summary>
    public const string ConRefNumber = "ConRefNumber";
    public const string FundModel = "FundModel";
    public const string LearnActEndDate = "LearnActEndDate";
    public const string LearnAimRef = "LearnAimRef";
    public const string LearnPlanEndDate = "LearnPlanEndDate";
    public const string LearnStartDate = "LearnStartDate";
    public const string OrigLearnStartDate = "OrigLearnStartDate";
    public const string OtherFundAdj = "OtherFundAdj";
    public const string Outcome = "Outcome";
    public const string PriorLearnFundAdj = "PriorLearnFundAdj";
    public const string ProgType = "ProgType";

        /// <summary>
        /// Names from here to TheoryTestPassed are the output attribute names, apart from
        /// ConRefNumber. The deeper indentation has no effect; they are still members of the same
        /// static class.
        /// </summary>
        public const string ActualDaysIL = "ActualDaysIL";
        public const string AimValue = "AimValue";
        public const string CalcMethod = "CalcMethod";
        public const string Completed = "Completed";
        public const string EligibleForFunding = "EligibleForFunding";
        public const string FundLine = "FundLine";
        /// <summary>
        /// The LearnDelEarliest…EVI names form one output group, together with
        /// LearnDelEarliestQualAimForContract, which has no EVI suffix. Each value matches its
        /// field name exactly.
        /// </summary>
        public const string LearnDelEarliestADRTestPassedEVI = "LearnDelEarliestADRTestPassedEVI";
        public const string LearnDelEarliestCPCPart3bTestPassedEVI = "LearnDelEarliestCPCPart3bTestPassedEVI";
        public const string LearnDelEarliestCPCPart3bTestTakenEVI = "LearnDelEarliestCPCPart3bTestTakenEVI";
        public const string LearnDelEarliestCPCPart4TestPassedEVI = "LearnDelEarliestCPCPart4TestPassedEVI";
        public const string LearnDelEarliestEmployeeNewRoleEVI = "LearnDelEarliestEmployeeNewRoleEVI";
        public const string LearnDelEarliestInterviewOfferEVI = "LearnDelEarliestInterviewOfferEVI";
        public const string LearnDelEarliestPDPTestPassedEVI = "LearnDelEarliestPDPTestPassedEVI";
        public const string LearnDelEarliestProvLicenceCheckedEVI = "LearnDelEarliestProvLicenceCheckedEVI";
        public const string LearnDelEarliestQualAimForContract = "LearnDelEarliestQualAimForContract";
        public const string LearnDelEarliestSelfEmployedActionPlanEVI = "LearnDelEarliestSelfEmployedActionPlanEVI";
        public const string LearnDelEarliestUpToDateCPCEVI = "LearnDelEarliestUpToDateCPCEVI";
        public const string LearnDelAdjProgStartDate = "LearnDelAdjProgStartDate";
        public const string LearnDelCalcMethodDesc = "LearnDelCalcMethodDesc";
        public const string LearnDelApplicEmpCode = "LearnDelApplicEmpCode";
        public const string LearnDelApplicEmpDate = "LearnDelApplicEmpDate";
        public const string LearnDelApplicSelfEmpInd = "LearnDelApplicSelfEmpInd";
        /// <summary>
        /// Earnings come in four stages: Comp, MidTrain, Outcome and Start. Each stage has an
        /// ApplicDate, a Pct and a Stage1 output name, and each stage also has a
        /// LearnDelContractLastDate…Earnings name further down.
        /// </summary>
        public const string LearnDelCompEarningsApplicDate = "LearnDelCompEarningsApplicDate";
        public const string LearnDelCompEarningsPct = "LearnDelCompEarningsPct";
        public const string LearnDelCompEarningsStage1 = "LearnDelCompEarningsStage1";
        public const string LearnDelEmpCoInvestContrib = "LearnDelEmpCoInvestContrib";
        public const string LearnDelDevoContractOwnerUKPRN = "LearnDelDevoContractOwnerUKPRN";
        public const string LearnDelESFAContribPct = "LearnDelESFAContribPct";
        public const string LearnDelFCSContractAllocationNumber = "LearnDelFCSContractAllocationNumber";
        public const string LearnDelFCSDeliverableCode = "LearnDelFCSDeliverableCode";
        public const string LearnDelFCSDeliverableDesc = "LearnDelFCSDeliverableDesc";
        public const string LearnDelFCSUoPCode = "LearnDelFCSUoPCode";
        public const string LearnDelFSPDelCat = "LearnDelFSPDelCat";
        public const string LearnDelFundOrgCode = "LearnDelFundOrgCode";
        public const string LearnDelLatestOutcomeDate = "LearnDelLatestOutcomeDate";
        public const string LearnDelLearnCompComplCriteriaMet = "LearnDelLearnCompComplCriteriaMet";
        public const string LearnDelMidTrainEarningsApplicDate = "LearnDelMidTrainEarningsApplicDate";
        public const string LearnDelMidTrainEarningsStage1 = "LearnDelMidTrainEarningsStage1";
        /// <summary>
        /// The spelling breaks the pattern of its neighbours: "MidTraining" here versus "MidTrain"
        /// in LearnDelMidTrainEarningsApplicDate and LearnDelMidTrainEarningsStage1. Lookups must
        /// use this exact value.
        /// </summary>
        public const string LearnDelMidTrainingEarningsPct = "LearnDelMidTrainingEarningsPct";
        public const string LearnDelNonLearnCompCriteriaMet = "LearnDelNonLearnCompCriteriaMet";
        public const string LearnDelNonLearnStartCriteriaMet = "LearnDelNonLearnStartCriteriaMet";
        public const string LearnDelOutcomeEarningsApplicDate = "LearnDelOutcomeEarningsApplicDate";
        public const string LearnDelOutcomeEarningsPct = "LearnDelOutcomeEarningsPct";
        public const string LearnDelOutcomeEarningsStage1 = "LearnDelOutcomeEarningsStage1";
        public const string LearnDelSkillsBootcampName = "LearnDelSkillsBootcampName";
        public const string LearnDelSmallMedEmp = "LearnDelSmallMedEmp";
        public const string LearnDelSourceContractData = "LearnDelSourceContractData";
        public const string LearnDelSourceEventInfo = "LearnDelSourceEventInfo";
        public const string LearnDelStartEarningsApplicDate = "LearnDelStartEarningsApplicDate";
        public const string LearnDelStartEarningsPct = "LearnDelStartEarningsPct";
        public const string LearnDelStartEarningsStage1 = "LearnDelStartEarningsStage1";
        public const string LearnDelStartThresholdDays = "LearnDelStartThresholdDays";
        public const string LearnDelUnitCost = "LearnDelUnitCost";
        public const string OutcomeSuccessful = "OutcomeSuccessful";
        public const string PlannedTotalDaysIL = "PlannedTotalDaysIL";
        /// <summary>
        /// The prefix is "LearnDate", not "LearnDel" like the surrounding names. The value matches
        /// the field name, so this spelling is the one matched.
        /// </summary>
        public const string LearnDateContractStartDate = "LearnDateContractStartDate";
        /// <summary>
        /// Contract last-date outputs, one for each earnings stage. They are listed near the end of
        /// ExpectedOutputAttributes, after ConRefNumber.
        /// </summary>
        public const string LearnDelContractLastDateStartEarnings = "LearnDelContractLastDateStartEarnings";
        public const string LearnDelContractLastDateCompEarnings = "LearnDelContractLastDateCompEarnings";
        public const string LearnDelContractLastDateOutcomeEarnings = "LearnDelContractLastDateOutcomeEarnings";
        public const string LearnDelContractLastDateMidTrainEarnings = "LearnDelContractLastDateMidTrainEarnings";
        /// <summary>
        /// Driving test outputs (practical passed, practical taken, theory passed). These are the
        /// last three entries of ExpectedOutputAttributes.
        /// </summary>
        public const string LearnDelPracDrivingTestPassed = "LearnDelPracDrivingTestPassed";
        public const string LearnDelPracDrivingTestTaken = "LearnDelPracDrivingTestTaken";
        public const string LearnDelTheoryTestPassed = "LearnDelTheoryTestPassed";
        /// <summary>
        /// Attribute names of the LearningDeliveryEarnings entity. They are expected only on
        /// output.
        /// </summary>
        public const string EarningsCode = "EarningsCode";
        public const string EarningsDate = "EarningsDate";
        public const string EarningsValue = "EarningsValue";

        /// <summary>
        /// Learning delivery FAM names: code, type and a from/to date range. All are expected on
        /// input.
        /// </summary>
        public const string LearnDelFAMCode = "LearnDelFAMCode";
        public const string LearnDelFAMDateFrom = "LearnDelFAMDateFrom";
        public const string LearnDelFAMDateTo = "LearnDelFAMDateTo";
        public const string LearnDelFAMType = "LearnDelFAMType";
        /// <summary>
        /// FCS contract input names, including the effective start and end dates and the
        /// deliverable, stop-new-starts and unit-of-provision fields. UnitCost here is an input,
        /// while LearnDelUnitCost is the separate output name.
        /// </summary>
        public const string EffectiveContractEndDate = "EffectiveContractEndDate";
        public const string EffectiveContractStartDate = "EffectiveContractStartDate";
        public const string FCSContractAllocationNumber = "FCSContractAllocationNumber";
        public const string FCSDeliverableCode = "FCSDeliverableCode";
        public const string FCSFundingStreamPeriodCode = "FCSFundingStreamPeriodCode";
        public const string UnitCost = "UnitCost";
        public const string FCSDeliverableDescription = "FCSDeliverableDescription";
        public const string FCSStopNewStartsFromDate = "FCSStopNewStartsFromDate";
        public const string FCSUoPCode = "FCSUoPCode";
        public const string LotReference = "LotReference";
        public const string TenderSpecReference = "TenderSpecReference";
        /// <summary>
        /// Devolved contract input names. They mirror several LearnDel outputs:
        /// DevolvedContractOwnerUKPRN pairs with LearnDelDevoContractOwnerUKPRN, and
        /// DevolvedSkillsBootcampName pairs with LearnDelSkillsBootcampName. Input and output keep
        /// distinct names.
        /// </summary>
        public const string DevolvedCalcCode = "DevolvedCalcCode";
        public const string DevolvedCalculationMethodDescription = "DevolvedCalculationMethodDescription";
        public const string DevolvedCompletionPercentage = "DevolvedCompletionPercentage";
        public const string DevolvedContractEndDate = "DevolvedContractEndDate";
        public const string DevolvedContractOwnerUKPRN = "DevolvedContractOwnerUKPRN";
        public const string DevolvedContractRefNumber = "DevolvedContractRefNumber";
        public const string DevolvedContractStartDate = "DevolvedContractStartDate";
        public const string DevolvedLastDateCompletionPayment = "DevolvedLastDateCompletionPayment";
        public const string DevolvedLastDateMidCoursePayment = "DevolvedLastDateMidCoursePayment";
        public const string DevolvedLastDateOutcomePayment = "DevolvedLastDateOutcomePayment";
        public const string DevolvedLastDateStartPayment = "DevolvedLastDateStartPayment";
        public const string DevolvedMidCoursePercentage = "DevolvedMidCoursePercentage";
        public const string DevolvedOutcomePercentage = "DevolvedOutcomePercentage";
        public const string DevolvedQualPeriod = "DevolvedQualPeriod";
        public const string DevolvedSkillsBootcampName = "DevolvedSkillsBootcampName";
        public const string DevolvedStartPercentage = "DevolvedStartPercentage";
        public const string DevolvedUnitCost = "DevolvedUnitCost";
        /// <summary>
        /// Names for the SLDContractDeliverableDates entity: a date and a type. Both are expected
        /// on input.
        /// </summary>
        public const string SLDContDelvDateDate = "SLDContDelvDateDate";
        public const string SLDContDelvDateType = "SLDContDelvDateType";
        /// <summary>
        /// Names for the LearningDeliveryLARSCategory entity: a reference and a from/to date range.
        /// All are expected on input.
        /// </summary>
        public const string LearnDelCatDateFrom = "LearnDelCatDateFrom";
        public const string LearnDelCatDateTo = "LearnDelCatDateTo";
        public const string LearnDelCatRef = "LearnDelCatRef";

    /// <summary>
    /// Attribute names the service expects to receive, returned as IEnumerable&lt;string&gt;. The
    /// list holds names only, with no entity for each, so a consumer cannot tell from it which
    /// entity a name belongs to.
    /// </summary>
    public static IEnumerable<string> ExpectedInputAttributes
    {
        get
        {
            // A new List is built on each get, as in EntityList. Order groups learner, employment
            // status, learning delivery, FCS contract, FAM, LARS category, lot and tender, SLD
            // deliverable date and devolved names. A List keeps duplicates, so adding a name twice
            // yields two entries.
            return new List<string> {UKPRN,
                                    CurrFundYear,
                                    DateOfBirth,
                                    LearnRefNumber,
                                    DateEmpStatApp,
                                    EmpStat,
                                    EmpStatMon_OET1,
                                    EmpStatMon_OET2,
                                    EmpStatMon_OET3,
                                    EmpStatMon_SEI,
                                    AchDate,
                                    AimSeqNumber,
                                    AimType,
                                    CompStatus,
                                    ConRefNumber,
                                    FundModel,
                                    LearnActEndDate,
                                    LearnAimRef,
                                    LearnPlanEndDate,
                                    LearnStartDate,
                                    OrigLearnStartDate,
                                    OtherFundAdj,
                                    Outcome,
                                    PriorLearnFundAdj,
                                    ProgType,
                                    EffectiveContractEndDate,
                                    EffectiveContractStartDate,
                                    FCSContractAllocationNumber,
                                    FCSDeliverableCode,
                                    FCSDeliverableDescription,
                                    FCSFundingStreamPeriodCode,
                                    FCSStopNewStartsFromDate,
                                    FCSUoPCode,
                                    UnitCost,
                                    LearnDelFAMCode,
                                    LearnDelFAMDateFrom,
                                    LearnDelFAMDateTo,
                                    LearnDelFAMType,
                                    LearnDelCatDateFrom,
                                    LearnDelCatDateTo,
                                    LearnDelCatRef,
                                    LotReference,
                                    TenderSpecReference,
                                    SLDContDelvDateDate,
                                    SLDContDelvDateType,
                                    DevolvedCalcCode,
                                    DevolvedCalculationMethodDescription,
                                    DevolvedCompletionPercentage,
                                    DevolvedContractEndDate,
                                    DevolvedContractOwnerUKPRN,
                                    DevolvedContractRefNumber,
                                    DevolvedContractStartDate,
                                    DevolvedLastDateCompletionPayment,
                                    DevolvedLastDateMidCoursePayment,
                                    DevolvedLastDateOutcomePayment,
                                    DevolvedLastDateStartPayment,
                                    DevolvedMidCoursePercentage,
                                    DevolvedOutcomePercentage,
                                    DevolvedQualPeriod,
                                    DevolvedSkillsBootcampName,
                                    DevolvedStartPercentage,
                                    DevolvedUnitCost
            };
        }
    }

    /// <summary>
    /// Attribute names the service is expected to produce, returned as a new sequence on each get.
    /// RulebaseVersion comes first, then delivery-level results, then earnings names, ConRefNumber
    /// and the contract last-date and driving test names.
    /// </summary>
    public static IEnumerable<string> ExpectedOutputAttributes
    {
        get
        {
            // The order of entries is the insertion order below, and a List allows duplicates.
            // Keeping each name once avoids a consumer seeing the same output attribute twice; for
            // example, ConRefNumber appears once here and once in the input list.
            return new List<string>{RulebaseVersion,
                                    ActualDaysIL,
                                    AimValue,
                                    CalcMethod,
                                    Completed,
                                    EligibleForFunding,
                                    FundLine,
                                    LearnDelEarliestADRTestPassedEVI,
                                    LearnDelEarliestCPCPart3bTestPassedEVI,
                                    LearnDelEarliestCPCPart3bTestTakenEVI,
                                    LearnDelEarliestCPCPart4TestPassedEVI,
                                    LearnDelEarliestEmployeeNewRoleEVI,
                                    LearnDelEarliestInterviewOfferEVI,
                                    LearnDelEarliestPDPTestPassedEVI,
                                    LearnDelEarliestProvLicenceCheckedEVI,
                                    LearnDelEarliestQualAimForContract,
                                    LearnDelEarliestSelfEmployedActionPlanEVI,
                                    LearnDelEarliestUpToDateCPCEVI,
                                    LearnDelAdjProgStartDate,
                                    LearnDelCalcMethodDesc,
                                    LearnDelApplicEmpCode,
                                    LearnDelApplicEmpDate,
                                    LearnDelApplicSelfEmpInd,
                                    LearnDelCompEarningsApplicDate,
                                    LearnDelCompEarningsPct,
                                    LearnDelCompEarningsStage1,
                                    LearnDelEmpCoInvestContrib,
                                    LearnDelDevoContractOwnerUKPRN,
                                    LearnDelESFAContribPct,
                                    LearnDelFCSContractAllocationNumber,
                                    LearnDelFCSDeliverableCode,
                                    LearnDelFCSDeliverableDesc,
                                    LearnDelFCSUoPCode,
                                    LearnDelFSPDelCat,
                                    LearnDelFundOrgCode,
                                    LearnDelLatestOutcomeDate,
                                    LearnDelLearnCompComplCriteriaMet,
                                    LearnDelMidTrainEarningsApplicDate,
                                    LearnDelMidTrainEarningsStage1,
                                    LearnDelMidTrainingEarningsPct,
                                    LearnDelNonLearnCompCriteriaMet,
                                    LearnDelNonLearnStartCriteriaMet,
                                    LearnDelOutcomeEarningsApplicDate,
                                    LearnDelOutcomeEarningsPct,
                                    LearnDelOutcomeEarningsStage1,
                                    LearnDelSkillsBootcampName,
                                    LearnDelSmallMedEmp,
                                    LearnDelSourceContractData,
                                    LearnDelSourceEventInfo,
                                    LearnDelStartEarningsApplicDate,
                                    LearnDelStartEarningsPct,
                                    LearnDelStartEarningsStage1,
                                    LearnDelStartThresholdDays,
                                    LearnDelUnitCost,
                                    OutcomeSuccessful,
                                    PlannedTotalDaysIL,
                                    LearnDateContractStartDate,
                                    EarningsCode,
                                    EarningsDate,
                                    EarningsValue,
                                    ConRefNumber,
                                    LearnDelContractLastDateStartEarnings,
                                    LearnDelContractLastDateCompEarnings,
                                    LearnDelContractLastDateOutcomeEarnings,
                                    LearnDelContractLastDateMidTrainEarnings,
                                    LearnDelPracDrivingTestPassed,
                                    LearnDelPracDrivingTestTaken,
                                    LearnDelTheoryTestPassed
            };
        }
    }
}
