/*
 * Builds the quality control report model from the ILR message and the reference data. Build first
 * keeps, for each learner, only the learning deliveries that are active in the academic year,
 * carry HE data and have a qualifying LARS level, drops learners left with none, and uses the
 * count of the kept deliveries as the base for every check. Each check method returns DetailsModel
 * rows for the deliveries it flags; one check flags learners instead. ProvideCheckModel appends
 * those rows to a shared list and pairs their count with the base. Unknown-detail checks feed one
 * list and credibility checks another, so the row order in each list follows the order of the
 * calls in Build.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DC.ILR.Model.Interface;
using DC.ILR.ReportService.Models.ReferenceData;
using DC.ILR.ReportService.Models.ReferenceData.LARS;
using DC.ILR.ReportService.Reports.Abstract;
using DC.ILR.ReportService.Service.Interface;
using ESFA.DC.DateTimeProvider.Interface;

namespace DC.ILR.ReportService.Reports.Funding.OfSHeQualityControl
{
    public class OfSHeQualityControlReportModelBuilder : AbstractReportModelBuilder, IModelBuilder<OfSHeQualityControlModel>
    {
        private readonly IDateTimeProvider _dateTimeProvider;
        /// <summary>
        /// Supplies YearStart and YearEnd, which every date test here uses. They are compared
        /// against DateOnly values taken from the delivery DateTimes, so any time of day on a
        /// delivery date is dropped first.
        /// </summary>
        private readonly IAcademicYearService _academicYearService;

        public OfSHeQualityControlReportModelBuilder(IDateTimeProvider dateTimeProvider, IAcademicYearService academicYearService)
        {
            _dateTimeProvider = dateTimeProvider;
            _academicYearService = academicYearService;
        }

        /// <summary>
        /// The country codes that the Ethnicity, PostcodePrior, PermAddCountryOutsideUk and
        /// PermAddCountryUk3 checks treat as UK. The property is expression-bodied, so each read
        /// builds a new array.
        /// </summary>
        private string[] UkPermAddCountry => new[] { "XF", "XG", "XH", "XI", "XK" };

        /// <summary>
        /// Expects both an IMessage and a ReferenceDataRoot in the dependent data. A null message
        /// or a null learner list yields an empty report body with a base count of zero; it does
        /// not throw.
        /// </summary>
        public OfSHeQualityControlModel Build(IReportServiceContext reportServiceContext, IReportServiceDependentData reportServiceDependentData)
        {
            var message = reportServiceDependentData.Get<IMessage>();
            var referenceData = reportServiceDependentData.Get<ReferenceDataRoot>();

            // Built once and shared by the base filter and two of the checks. Every delivery's
            // LearnAimRef must be a key in it, or the indexer throws KeyNotFoundException.
            var larsLearningDeliveriesDictionary = BuildLarsDictionary(referenceData.LARSLearningDeliveries);

            var model = new OfSHeQualityControlModel();
            // Falls back to an empty name when no organisation matches the context UKPRN, so the
            // header still reads "Provider: ".
            var providerName = referenceData.Organisations.FirstOrDefault(o => o.UKPRN == reportServiceContext.Ukprn)?.Name ?? string.Empty;
            // The UTC time from the provider is converted to UK local time before it is formatted
            // into the header.
            var reportGeneratedAt = _dateTimeProvider.ConvertUtcToUk(_dateTimeProvider.GetNowUtc());

            // The LARS NotionalNVQLevelv2 values that a delivery must have to enter any check. A
            // level outside this set excludes the delivery from the base count as well.
            var baseValidNotionalNVQLevelv2 = new[] { "4", "5", "6", "7", "8", "H" };

            // Learners are projected into FilteredLearner so that every check reads the same
            // pre-filtered delivery list and reuses the learner fields without filtering again.
            var learners = message?.Learners
                ?.Select(l => new FilteredLearner
                {
                    FilteredLearningDeliveries = l.LearningDeliveries
                        .Where(ld =>
                        {
                            // The lookup runs before the HE entity test below, so even a delivery
                            // with no HE data must have its aim in LARS.
                            var larsLearningDelivery = larsLearningDeliveriesDictionary[ld.LearnAimRef];

                            // True only when CompStatus is not 3, WithdrawReason is not 40 (a null
                            // WithdrawReason also matches "not 40"), and the delivery has an end
                            // date falling exactly on YearStart. Such a delivery is dropped. For
                            // example, CompStatus 2 with no withdraw reason and an end date on
                            // YearStart is dropped, while CompStatus 3 with the same end date is
                            // kept.
                            var isCompletedWithdrawn = ld is
                                {
                                    CompStatus: not 3,
                                    WithdrawReasonNullable: not 40,
                                    LearnActEndDateNullable: { } endDate
                                } &&
                                DateOnly.FromDateTime(endDate) == _academicYearService.YearStart;

                            // Only deliveries that pass this filter are checked, and it guarantees
                            // a non-null LearningDeliveryHEEntity. The null-forgiving use in
                            // LowOrMissingStuload depends on it. A delivery must have started on
                            // or before YearEnd, have no end date or end on or after YearStart, not be
                            // ZPROG001, and have a LARS level in baseValidNotionalNVQLevelv2.
                            return ld.LearningDeliveryHEEntity is not null &&
                                    DateOnly.FromDateTime(ld.LearnStartDate) <= _academicYearService.YearEnd &&
                                   (ld.LearnActEndDateNullable is null || DateOnly.FromDateTime(ld.LearnActEndDateNullable.Value) >= _academicYearService.YearStart) &&
                                    ld.LearnAimRef != "ZPROG001" && baseValidNotionalNVQLevelv2.Contains(larsLearningDelivery.NotionalNVQLevelv2) &&
                                    !isCompletedWithdrawn;
                        })
                        .ToList(),
                    Learner = l,
                })
                .Where(l => l.FilteredLearningDeliveries.Any())
                .ToList() ?? new List<FilteredLearner>();

            // Each header field is stored as a ready-labelled string rather than as a raw value.
            model.ProviderName = $"Provider: {providerName}";
            model.ProviderUkprn = $"Provider UKPRN: {reportServiceContext.Ukprn}";
            model.IlrFileName = $"ILR File: {ExtractFileName(reportServiceContext.IlrReportingFilename)}";
            model.IlrFileUpdate = $"Last ILR file update: {reportServiceContext.LastIlrFileUpdate}";
            model.ReportGeneratedAt = $"Report generated at: {FormatReportGeneratedAtDateTime(reportGeneratedAt)}";
            model.ApplicationVersion = $"Application Version: {reportServiceContext.ServiceReleaseVersion}";
            // This chain has no null checks, so the reference data must carry MetaDatas with a
            // LARS version.
            model.LarsDataVersion = $"LARS Data: {referenceData.MetaDatas.ReferenceDataVersions.LarsVersion.Version}";

            // Collects the rows of every unknown-details check, appended by ProvideCheckModel in
            // the order of the calls below.
            var unknownDetailsModel = new List<DetailsModel>();
            // The same denominator is shared by every check. For example, two kept learners with 3
            // and 1 filtered deliveries give a base of 4.
            var baseLearnDeliveryCount = learners.Sum(l => l.FilteredLearningDeliveries.Count);
            model.LearningDifficultyDisabilityHealthProblems = ProvideCheckModel(unknownDetailsModel, baseLearnDeliveryCount, LearningDifficultyDisabilityHealthProblems(learners));
            model.PermAddCountryInvalid = ProvideCheckModel(unknownDetailsModel, baseLearnDeliveryCount, PermAddCountryInvalid(learners));
            model.PermAddCountryXK = ProvideCheckModel(unknownDetailsModel, baseLearnDeliveryCount, PermAddCountryXK(learners));
            model.EntryQualifications = ProvideCheckModel(unknownDetailsModel, baseLearnDeliveryCount, EntryQualifications(learners));
            model.Ethnicity = ProvideCheckModel(unknownDetailsModel, baseLearnDeliveryCount, Ethnicity(learners));
            model.ModeOfStudy = ProvideCheckModel(unknownDetailsModel, baseLearnDeliveryCount, ModeOfStudy(learners));
            model.PostcodePriorToEnrolment = ProvideCheckModel(unknownDetailsModel, baseLearnDeliveryCount, PostcodePriorToEnrolment(learners));
            model.HECentreLocationPostcode = ProvideCheckModel(unknownDetailsModel, baseLearnDeliveryCount, HECentreLocationPostcode(learners));
            model.HeCoSCodeCombinedGeneralOrNegotiatedStudies = ProvideCheckModel(unknownDetailsModel, baseLearnDeliveryCount, HeCoSCodeCombinedGeneralOrNegotiatedStudies(learners, referenceData.LARSHeCoS));
            model.WithdrawReason98 = ProvideCheckModel(unknownDetailsModel, baseLearnDeliveryCount, WithdrawReason98(learners));
            model.GrossTuitionFee = ProvideCheckModel(unknownDetailsModel, baseLearnDeliveryCount, GrossTuitionFee(learners));

            // A separate list for the credibility checks, filled the same way as the
            // unknown-details list.
            var credibilityDetailsModel = new List<DetailsModel>();
            model.StartDate1AugustCurrentAcademicYear = ProvideCheckModel(credibilityDetailsModel, baseLearnDeliveryCount, StartDate1AugustCurrentAcademicYear(learners));
            model.LearnersStartJuly = ProvideCheckModel(credibilityDetailsModel, baseLearnDeliveryCount, LearnersStartJuly(learners));
            model.LearnersEndEarly = ProvideCheckModel(credibilityDetailsModel, baseLearnDeliveryCount, LearnersEndEarly(learners));
            model.LowOrMissingStuload = ProvideCheckModel(credibilityDetailsModel, baseLearnDeliveryCount, LowOrMissingStuload(learners));
            model.UnexpectedlyHighStuload = ProvideCheckModel(credibilityDetailsModel, baseLearnDeliveryCount, UnexpectedlyHighStuload(learners));
            model.WithdrawnStuloadGte100 = ProvideCheckModel(credibilityDetailsModel, baseLearnDeliveryCount, WithdrawnStuloadGte100(learners));
            model.NonStandardYearReturnStuloadGte100 = ProvideCheckModel(credibilityDetailsModel, baseLearnDeliveryCount, NonStandardYearReturnStuloadGte100(learners));
            model.PartTimeStuloadGte90 = ProvideCheckModel(credibilityDetailsModel, baseLearnDeliveryCount, PartTimeStuloadGte90(learners));
            model.PartTimeWithdrawnStuloadGte60 = ProvideCheckModel(credibilityDetailsModel, baseLearnDeliveryCount, PartTimeWithdrawnStuloadGte60(learners));
            model.PartTimeNonStandardYearReturnStuloadGte60 = ProvideCheckModel(credibilityDetailsModel, baseLearnDeliveryCount, PartTimeNonStandardYearReturnStuloadGte60(learners));
            model.DisabliltyDetailsNotReturned = ProvideCheckModel(credibilityDetailsModel, baseLearnDeliveryCount, DisabliltyDetailsNotReturned(learners));
            model.PermAddCountryOutsideUkNonGenericPostcodePrior = ProvideCheckModel(credibilityDetailsModel, baseLearnDeliveryCount, PermAddCountryOutsideUkNonGenericPostcodePrior(learners));
            model.PermAddCountryUk3EntryQualifications = ProvideCheckModel(credibilityDetailsModel, baseLearnDeliveryCount, PermAddCountryUk3EntryQualifications(learners));
            model.ProviderPercentageNotTaughtUnexpectedlyLow = ProvideCheckModel(credibilityDetailsModel, baseLearnDeliveryCount, ProviderPercentageNotTaughtUnexpectedlyLow(learners));
            model.LearningActivitiesCompletedOutcomeUnknown = ProvideCheckModel(credibilityDetailsModel, baseLearnDeliveryCount, LearningActivitiesCompletedOutcomeUnknown(learners));
            model.DegreeLevelLearningAimUnexpectedOutgrade = ProvideCheckModel(credibilityDetailsModel, baseLearnDeliveryCount, DegreeLevelLearningAimUnexpectedOutgrade(learners, larsLearningDeliveriesDictionary));
            model.StandardYearOfInstanceLearningActivitiesNotContainedAcademicYear = ProvideCheckModel(credibilityDetailsModel, baseLearnDeliveryCount, StandardYearOfInstanceLearningActivitiesNotContainedAcademicYear(learners));
            model.UndergraduateReturnedNonStandardYearofInstance = ProvideCheckModel(credibilityDetailsModel, baseLearnDeliveryCount, UndergraduateReturnedNonStandardYearofInstance(learners, larsLearningDeliveriesDictionary));

            model.UnknownDetailsModel = unknownDetailsModel;
            model.CredibilityDetailsModel = credibilityDetailsModel;

            return model;
        }

        /// <summary>
        /// A null delivery marks a learner-level row. AimSequenceNumber and AimReferenceNumber then
        /// become "n/a".
        /// </summary>
        private static DetailsModel CreateDetailsModel(FilteredLearner l, ILearningDelivery ld, string checkName)
        {
            return new DetailsModel
            {
                Check = checkName,
                FamilyName = l.Learner.FamilyName,
                GivenName = l.Learner.GivenNames,
                LearnerRef = l.Learner.LearnRefNumber,
                ULN = l.Learner.ULN,
                AimSequenceNumber = ld?.AimSeqNumber.ToString() ?? "n/a",
                AimReferenceNumber = ld?.LearnAimRef ?? "n/a",
            };
        }

        /// <summary>
        /// Keys are matched case-insensitively, so aims differing only in case resolve to the same
        /// LARS entry. Two LARS rows whose aims differ only by case make ToDictionary throw.
        /// </summary>
        private IDictionary<string, LARSLearningDelivery> BuildLarsDictionary(IReadOnlyCollection<LARSLearningDelivery> larsLearningDeliveries)
        {
            return larsLearningDeliveries.ToDictionary(k => k.LearnAimRef, v => v, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// This has a side effect: the matching rows are added to the caller's list. The returned
        /// CheckModel carries only the match count and the base count.
        /// </summary>
        private CheckModel ProvideCheckModel(List<DetailsModel> details, int baseLearnerDeliveryCount, List<DetailsModel> matchingRecords)
        {
            details.AddRange(matchingRecords);
            return new CheckModel(matchingRecords.Count, baseLearnerDeliveryCount);
        }

        /// <summary>
        /// The test is on the learner, not the delivery, so a learner with LLDDHealthProb 9 and
        /// three kept deliveries produces three rows.
        /// </summary>
        private List<DetailsModel> LearningDifficultyDisabilityHealthProblems(List<FilteredLearner> learners)
        {
            return learners
                .SelectMany(l => l.FilteredLearningDeliveries
                    .Where(ld => l.Learner.LLDDHealthProb == 9)
                    .Select(ld => CreateDetailsModel(l, ld, "Learning difficulty, disability or health problem")))
                .ToList();
        }

        /// <summary>
        /// A null PERMADDCOUNTRY is flagged as well as any code in the list below.
        /// </summary>
        private List<DetailsModel> PermAddCountryInvalid(List<FilteredLearner> learners)
        {
            var invalidPermAddCountry = new[] { "EU", "XC", "XL", "XP", "XQ", "XR", "XS", "XT", "XU", "XV", "XW", "XX", "ZZ" };

            return learners
                .SelectMany(l => l.FilteredLearningDeliveries
                    .Where(x => x.LearningDeliveryHEEntity?.PERMADDCOUNTRY is null || invalidPermAddCountry.Contains(x.LearningDeliveryHEEntity?.PERMADDCOUNTRY))
                    .Select(ld => CreateDetailsModel(l, ld, "Country of Permanent Address is missing or invalid, or a more specific Country of Permanent Address code may be available")))
                .ToList();
        }

        /// <summary>
        /// Flags only the exact code "XK"; comparison is case-sensitive string equality.
        /// </summary>
        private List<DetailsModel> PermAddCountryXK(List<FilteredLearner> learners)
        {
            return learners
                .SelectMany(l => l.FilteredLearningDeliveries
                    .Where(x => x.LearningDeliveryHEEntity?.PERMADDCOUNTRY == "XK")
                    .Select(ld => CreateDetailsModel(l, ld, "Country of Permanent Address XK(United Kingdom, not otherwise specified) is used")))
                .ToList();
        }

        /// <summary>
        /// Flags a missing QUALENT3 or the value "X06".
        /// </summary>
        private List<DetailsModel> EntryQualifications(List<FilteredLearner> learners)
        {
            return learners
                .SelectMany(l => l.FilteredLearningDeliveries
                    .Where(x => x.LearningDeliveryHEEntity?.QUALENT3 is null || x.LearningDeliveryHEEntity?.QUALENT3 == "X06")
                    .Select(ld => CreateDetailsModel(l, ld, "Entry qualifications")))
                .ToList();
        }

        /// <summary>
        /// Both tests must hold: the learner's Ethnicity is 99, and this delivery's PERMADDCOUNTRY
        /// is one of the UkPermAddCountry codes. A learner can therefore be flagged on some
        /// deliveries and not on others.
        /// </summary>
        private List<DetailsModel> Ethnicity(List<FilteredLearner> learners)
        {
            return learners
                .SelectMany(l => l.FilteredLearningDeliveries
                    .Where(x => l.Learner.Ethnicity == 99 && UkPermAddCountry.Contains(x.LearningDeliveryHEEntity?.PERMADDCOUNTRY))
                    .Select(ld => CreateDetailsModel(l, ld, "Ethnicity is 99 'not provided' (UK PERMADDCOUNTRY only)")))
                .ToList();
        }

        /// <summary>
        /// Only MODESTUD 99 is flagged; a null MODESTUD does not match.
        /// </summary>
        private List<DetailsModel> ModeOfStudy(List<FilteredLearner> learners)
        {
            return learners
                .SelectMany(l => l.FilteredLearningDeliveries
                    .Where(x => x.LearningDeliveryHEEntity?.MODESTUD == 99)
                    .Select(ld => CreateDetailsModel(l, ld, "Mode of study")))
                .ToList();
        }

        /// <summary>
        /// The postcode is learner-level, but the country is tested per delivery, as in the
        /// Ethnicity check.
        /// </summary>
        private List<DetailsModel> PostcodePriorToEnrolment(List<FilteredLearner> learners)
        {
            return learners
                .SelectMany(l => l.FilteredLearningDeliveries
                    .Where(x => l.Learner.PostcodePrior == "ZZ99 9ZZ" && UkPermAddCountry.Contains(x.LearningDeliveryHEEntity?.PERMADDCOUNTRY))
                    .Select(ld => CreateDetailsModel(l, ld, "Postcode prior to enrolment")))
                .ToList();
        }

        /// <summary>
        /// Flags a missing HE postcode or the ZZ99 9ZZ value.
        /// </summary>
        private List<DetailsModel> HECentreLocationPostcode(List<FilteredLearner> learners)
        {
            return learners
                .SelectMany(l => l.FilteredLearningDeliveries
                    .Where(x => x.LearningDeliveryHEEntity?.HEPostCode is null || x.LearningDeliveryHEEntity?.HEPostCode == "ZZ99 9ZZ")
                    .Select(ld => CreateDetailsModel(l, ld, "HE centre location postcode")))
                .ToList();
        }

        /// <summary>
        /// A null HeCoS collection gives an empty set, so nothing is flagged. The HashSet uses the
        /// default ordinal comparer, so unlike the LARS dictionary, aim references must match case
        /// exactly.
        /// </summary>
        private List<DetailsModel> HeCoSCodeCombinedGeneralOrNegotiatedStudies(List<FilteredLearner> learners, IReadOnlyCollection<LARSHeCoS> larsHeCoS)
        {
            var validLearnAimRefs = larsHeCoS?
                .Where(x => x.HeCoSCode == 101273 || x.HeCoSCode == 101274 || x.HeCoSCode == 101275)
                .Select(x => x.LearnAimRef)
                .ToHashSet() ?? new HashSet<string>();

            return learners?
                .SelectMany(l => l.FilteredLearningDeliveries
                    ?.Where(ld => validLearnAimRefs.Contains(ld.LearnAimRef))
                    .Select(ld => CreateDetailsModel(l, ld, "Subject: HeCoS code is either combined, general or negotiated studies")))
                .ToList();
        }

        /// <summary>
        /// Flags WithdrawReason 98 only; a null reason does not match.
        /// </summary>
        private List<DetailsModel> WithdrawReason98(List<FilteredLearner> learners)
        {
            return learners
                .SelectMany(l => l.FilteredLearningDeliveries
                    .Where(x => x.WithdrawReasonNullable == 98)
                    .Select(ld => CreateDetailsModel(l, ld, "Withdraw reason")))
                .ToList();
        }

        /// <summary>
        /// A delivery is flagged when it has no SSN, its GROSSFEE is zero or missing, and its
        /// ProgType is outside progTypes. A null ProgType becomes 0, which is not in the list, so
        /// deliveries with no ProgType can be flagged.
        /// </summary>
        private List<DetailsModel> GrossTuitionFee(List<FilteredLearner> learners)
        {
            var progTypes = new[] { 2, 3, 20, 21, 22, 23, 25 };

            return learners
                .SelectMany(l => l.FilteredLearningDeliveries
                    .Where(x => x.LearningDeliveryHEEntity?.SSN is null && (x.LearningDeliveryHEEntity?.GROSSFEENullable ?? 0) == 0 && !progTypes.Contains(x.ProgTypeNullable ?? 0))
                    .Select(ld => CreateDetailsModel(l, ld, "Gross tuition fee")))
                .ToList();
        }

        /// <summary>
        /// The start date must equal YearStart exactly, and deliveries with WithdrawReason 40 are
        /// excluded. A null reason passes.
        /// </summary>
        private List<DetailsModel> StartDate1AugustCurrentAcademicYear(List<FilteredLearner> learners)
        {
            return learners
                .SelectMany(l => l.FilteredLearningDeliveries
                    .Where(ld => DateOnly.FromDateTime(ld.LearnStartDate) == _academicYearService.YearStart && ld.WithdrawReasonNullable != 40)
                    .Select(ld => CreateDetailsModel(l, ld, "Learners returned with a start date of 1 August in current academic year")))
                .ToList();
        }

        /// <summary>
        /// The cut-off is 1 July of YearEnd's calendar year. The base filter already requires a
        /// start on or before YearEnd, so only starts between that cut-off and YearEnd match.
        /// </summary>
        private List<DetailsModel> LearnersStartJuly(List<FilteredLearner> learners)
        {
            return learners
                .SelectMany(l => l.FilteredLearningDeliveries
                    .Where(ld => ld.LearnStartDate >= new DateTime(_academicYearService.YearEnd.Year, 7, 1))
                    .Select(ld => CreateDetailsModel(l, ld, "Learners who start in July (close to the end of the current academic year)")))
                .ToList();
        }

        /// <summary>
        /// Matches deliveries that started before the year, ended on or after YearStart, and ended
        /// no later than 30 September of YearStart's calendar year. The last test compares full
        /// DateTime values, so an end on 30 September with a time after midnight falls outside it.
        /// </summary>
        private List<DetailsModel> LearnersEndEarly(List<FilteredLearner> learners)
        {
            return learners
                .SelectMany(l => l.FilteredLearningDeliveries
                    .Where(ld => DateOnly.FromDateTime(ld.LearnStartDate) < _academicYearService.YearStart &&
                                 ld.LearnActEndDateNullable != null &&
                                 DateOnly.FromDateTime(ld.LearnActEndDateNullable.Value) >= _academicYearService.YearStart &&
                                 ld.LearnActEndDateNullable <= new DateTime(_academicYearService.YearStart.Year, 9, 30))
                    .Select(ld => CreateDetailsModel(l, ld, "Learners with an end date early in the current academic year")))
                .ToList();
        }

        /// <summary>
        /// Measures how long the delivery was active inside the academic year, and flags it when
        /// that exceeds 14 days with a STULOAD of 5 or less.
        /// </summary>
        private List<DetailsModel> LowOrMissingStuload(List<FilteredLearner> learners)
        {
            return learners
                .SelectMany(l => l.FilteredLearningDeliveries
                    .Where(ld =>
                    {
                        var minStuload = 5;
                        // An open delivery is treated as running to YearEnd.
                        var end = ld.LearnActEndDateNullable is null ? _academicYearService.YearEnd : DateOnly.FromDateTime(ld.LearnActEndDateNullable.Value);
                        // Starts before the academic year are clamped to YearStart, so earlier
                        // activity does not count toward the duration.
                        var start = DateOnly.FromDateTime(ld.LearnStartDate) < _academicYearService.YearStart ? _academicYearService.YearStart : DateOnly.FromDateTime(ld.LearnStartDate);
                        // This is a day difference, not inclusive of both ends. For example, a
                        // start on YearStart and an end 15 days later gives 15, so the delivery
                        // can be flagged; an end 14 days later gives 14 and is never flagged.
                        var duration = end.DayNumber - start.DayNumber;

                        // A missing STULOAD is flagged as well as a low one.
                        return duration > 14 && (ld.LearningDeliveryHEEntity!.STULOADNullable ?? 0) <= minStuload;
                    })
                    .Select(ld => CreateDetailsModel(l, ld, "Learners with very low or missing STULOAD, where the learner was active for more than two weeks")))
                .ToList();
        }

        /// <summary>
        /// Requires MODESTUD 1 and a STULOAD of at least 150. A null STULOAD makes the lifted
        /// comparison false, so it is not flagged here.
        /// </summary>
        private List<DetailsModel> UnexpectedlyHighStuload(List<FilteredLearner> learners)
        {
            return learners
                .SelectMany(l => l.FilteredLearningDeliveries
                    .Where(ld =>
                    {
                        var maxStuload = 150;
                        return ld.LearningDeliveryHEEntity?.MODESTUD == 1 && ld.LearningDeliveryHEEntity?.STULOADNullable >= maxStuload;
                    })
                    .Select(ld => CreateDetailsModel(l, ld, "Full-time learners with an unexpectedly high STULOAD")))
                .ToList();
        }

        /// <summary>
        /// Requires MODESTUD 1, a STULOAD of at least 100, and an end date before 1 April of
        /// YearEnd's year. A null end date makes the date comparison false, so open deliveries
        /// never match.
        /// </summary>
        private List<DetailsModel> WithdrawnStuloadGte100(List<FilteredLearner> learners)
        {
            return learners
                .SelectMany(l => l.FilteredLearningDeliveries
                    .Where(ld =>
                    {
                        var minStuload = 100;
                        return ld.LearningDeliveryHEEntity?.MODESTUD == 1 &&
                               ld.LearningDeliveryHEEntity?.STULOADNullable >= minStuload &&
                               ld.LearnActEndDateNullable < new DateTime(_academicYearService.YearEnd.Year, 4, 1);
                    })
                    .Select(ld => CreateDetailsModel(l, ld, "Full-time learners that appear to have withdrawn part way through the current academic year returned with STULOAD ≥ 100")))
                .ToList();
        }

        /// <summary>
        /// Requires MODESTUD 1, any TYPEYR other than 1, a STULOAD of at least 100, and a start on
        /// or after YearStart. Carried-over deliveries that started before the year are therefore
        /// excluded.
        /// </summary>
        private List<DetailsModel> NonStandardYearReturnStuloadGte100(List<FilteredLearner> learners)
        {
            return learners
                .SelectMany(l => l.FilteredLearningDeliveries
                    .Where(ld =>
                    {
                        var minStuload = 100;
                        return ld.LearningDeliveryHEEntity?.MODESTUD == 1 &&
                               ld.LearningDeliveryHEEntity?.TYPEYR != 1 &&
                               ld.LearningDeliveryHEEntity?.STULOADNullable >= minStuload &&
                               DateOnly.FromDateTime(ld.LearnStartDate) >= _academicYearService.YearStart;
                    })
                    .Select(ld => CreateDetailsModel(l, ld, "Full-time learners that have started a course in the current academic year on a non-standard year returned with STULOAD ≥ 100")))
                .ToList();
        }

        /// <summary>
        /// The part-time counterpart of the high-STULOAD check: MODESTUD 3 and a STULOAD of at
        /// least 90. A null STULOAD is not flagged.
        /// </summary>
        private List<DetailsModel> PartTimeStuloadGte90(List<FilteredLearner> learners)
        {
            return learners
                .SelectMany(l => l.FilteredLearningDeliveries
                    .Where(ld =>
                    {
                        var minStuload = 90;
                        return ld.LearningDeliveryHEEntity?.MODESTUD == 3 && ld.LearningDeliveryHEEntity?.STULOADNullable >= minStuload;
                    })
                    .Select(ld => CreateDetailsModel(l, ld, "Part-time learners returned with an unexpectedly high STULOAD")))
                .ToList();
        }

        /// <summary>
        /// The same as WithdrawnStuloadGte100 but for MODESTUD 3 and a threshold of 60. Open
        /// deliveries never match.
        /// </summary>
        private List<DetailsModel> PartTimeWithdrawnStuloadGte60(List<FilteredLearner> learners)
        {
            return learners
                .SelectMany(l => l.FilteredLearningDeliveries
                    .Where(ld =>
                    {
                        var minStuload = 60;
                        return ld.LearningDeliveryHEEntity?.MODESTUD == 3 &&
                               ld.LearningDeliveryHEEntity?.STULOADNullable >= minStuload &&
                               ld.LearnActEndDateNullable < new DateTime(_academicYearService.YearEnd.Year, 4, 1);
                    })
                    .Select(ld => CreateDetailsModel(l, ld, "Part-time learners that appear to have withdrawn part way through the current academic year returned with STULOAD ≥ 60")))
                .ToList();
        }

        /// <summary>
        /// The same as NonStandardYearReturnStuloadGte100 but for MODESTUD 3 and a threshold of 60.
        /// </summary>
        private List<DetailsModel> PartTimeNonStandardYearReturnStuloadGte60(List<FilteredLearner> learners)
        {
            return learners
                .SelectMany(l => l.FilteredLearningDeliveries
                    .Where(ld =>
                    {
                        var minStuload = 60;
                        return ld.LearningDeliveryHEEntity?.MODESTUD == 3 && ld.LearningDeliveryHEEntity?.TYPEYR != 1
                            && ld.LearningDeliveryHEEntity?.STULOADNullable >= minStuload && DateOnly.FromDateTime(ld.LearnStartDate) >= _academicYearService.YearStart;
                    })
                    .Select(ld => CreateDetailsModel(l, ld, "Part-time learners that have started a course in the current academic year on a non-standard year returned with STULOAD ≥ 60")))
                .ToList();
        }

        /// <summary>
        /// Works per learner: it emits at most one row for each learner, with "n/a" aim fields. It
        /// flags LLDDHealthProb 1 when the health problem list is null or empty. The row count is
        /// still reported against the delivery-based denominator. Only learners with at least one
        /// kept delivery are seen.
        /// </summary>
        private List<DetailsModel> DisabliltyDetailsNotReturned(List<FilteredLearner> learners)
        {
            return learners
                .Where(l => l.Learner.LLDDHealthProb == 1 && !(l.Learner.LLDDAndHealthProblems?.Any() ?? false))
                .Select(l => CreateDetailsModel(l, null, "Learners returned as having a disability but details of the disability have not been returned"))
                .ToList();
        }

        /// <summary>
        /// A null PERMADDCOUNTRY is not in UkPermAddCountry, so it counts as outside the UK here. A
        /// null PostcodePrior also differs from ZZ99 9ZZ, so it passes the postcode test.
        /// </summary>
        private List<DetailsModel> PermAddCountryOutsideUkNonGenericPostcodePrior(List<FilteredLearner> learners)
        {
            return learners
                .SelectMany(l => l.FilteredLearningDeliveries
                    .Where(ld => ld?.LearningDeliveryHEEntity != null
                                 && !UkPermAddCountry.Contains(ld.LearningDeliveryHEEntity?.PERMADDCOUNTRY)
                                 && l.Learner.PostcodePrior != "ZZ99 9ZZ")
                    .Select(ld => CreateDetailsModel(l, ld, "PERMADDCOUNTRY prior to enrolment is outside the UK, but a non-generic POSTCODEPRIOR (postcode prior to enrolment) has been returned")))
                .ToList();
        }

        /// <summary>
        /// Flags deliveries whose PERMADDCOUNTRY is one of the UkPermAddCountry codes and whose
        /// QUALENT3 is exactly "P80".
        /// </summary>
        private List<DetailsModel> PermAddCountryUk3EntryQualifications(List<FilteredLearner> learners)
        {
            return learners
                .SelectMany(l => l.FilteredLearningDeliveries
                    .Where(ld => UkPermAddCountry.Contains(ld.LearningDeliveryHEEntity?.PERMADDCOUNTRY) && ld.LearningDeliveryHEEntity?.QUALENT3 == "P80")
                    .Select(ld => CreateDetailsModel(l, ld, "UK domiciled learners returned with level 3 entry qualifications usually reserved for students with a domicile outside the UK")))
                .ToList();
        }

        /// <summary>
        /// A PCOLAB of 10 or less matches, and a missing PCOLAB counts as 0, so it matches too.
        /// </summary>
        private List<DetailsModel> ProviderPercentageNotTaughtUnexpectedlyLow(List<FilteredLearner> learners)
        {
            return learners
                .SelectMany(l => l.FilteredLearningDeliveries
                    .Where(ld =>
                    {
                        var threshold = 10;
                        // A missing PCOLAB is flagged as well as a low one. Only deliveries with a
                        // partner UKPRN are considered.
                        return ld.PartnerUKPRNNullable is not null && (ld.LearningDeliveryHEEntity?.PCOLABNullable ?? 0) <= threshold;
                    })
                    .Select(ld => CreateDetailsModel(l, ld, "Percentage not taught by this provider is unexpectedly low or not populated")))
                .ToList();
        }

        /// <summary>
        /// Requires an end date before 1 July of YearEnd's year and Outcome 8. Open deliveries and
        /// those ending in July are excluded.
        /// </summary>
        private List<DetailsModel> LearningActivitiesCompletedOutcomeUnknown(List<FilteredLearner> learners)
        {
            return learners
                .SelectMany(l => l.FilteredLearningDeliveries
                    .Where(ld => ld.LearnActEndDateNullable != null && ld.LearnActEndDateNullable < new DateTime(_academicYearService.YearEnd.Year, 7, 1) && ld.OutcomeNullable == 8)
                    .Select(ld => CreateDetailsModel(l, ld, "Learning activities are complete but the outcome is not yet known")))
                .ToList();
        }

        /// <summary>
        /// Uses the LARS entry for the level and LearnAimRefType tests, together with the
        /// delivery's Outcome and OutGrade.
        /// </summary>
        private List<DetailsModel> DegreeLevelLearningAimUnexpectedOutgrade(
            List<FilteredLearner> learners,
            IDictionary<string, LARSLearningDelivery> larsLearningDeliveryDictionary)
        {
            // The list includes null, so an achieved delivery with no OutGrade is flagged as well
            // as one with any listed grade.
            var outgrade = new[] { "1", "21", "22", "3", "4", null };
            var learnAimRefTypes = new[] { "0394", "1407", "1409", "1462", "6002", "6003", "9000", "9002", "9107", "E007" };
            var nationalNvqLevelV2 = new[] { "4", "5", "6", "7", "8", "H" };

            return learners
                .SelectMany(l => l.FilteredLearningDeliveries
                    .Where(ld =>
                    {
                        // The same lookup as the base filter, so it cannot fail for a delivery
                        // that reached this point.
                        var larsDelivery = larsLearningDeliveryDictionary[ld.LearnAimRef];

                        return nationalNvqLevelV2.Contains(larsDelivery.NotionalNVQLevelv2) &&
                               learnAimRefTypes.Contains(larsDelivery.LearnAimRefType) &&
                               ld.OutcomeNullable == 1 && outgrade.Contains(ld.OutGrade);
                    })
                    .Select(ld => CreateDetailsModel(l, ld, "Learners who have achieved a degree level learning aim but with an unexpected OUTGRADE")))
                .ToList();
        }

        /// <summary>
        /// Matches open deliveries with TYPEYR 1 that started between January and July of YearEnd's
        /// calendar year. For example, a delivery started in March of that year with no end date
        /// and TYPEYR 1 is flagged; one started the previous September is not.
        /// </summary>
        private List<DetailsModel> StandardYearOfInstanceLearningActivitiesNotContainedAcademicYear(List<FilteredLearner> learners)
        {
            return learners
                .SelectMany(l => l.FilteredLearningDeliveries
                .Where(ld => ld.LearnStartDate.Year == _academicYearService.YearEnd.Year &&
                             ld.LearnStartDate.Month <= 7 &&
                             ld.LearnActEndDateNullable is null &&
                             ld.LearningDeliveryHEEntity?.TYPEYR == 1)
                .Select(ld =>
                    CreateDetailsModel(l, ld, "Learners returned as being on a standard year of instance (TYPEYR=1), but the learning activity does not seem to be contained within the academic year")))
                .ToList();
        }

        /// <summary>
        /// Looks for TYPEYR 2 deliveries that started from August of YearStart's calendar year
        /// onward and whose LARS data marks them as undergraduate.
        /// </summary>
        private List<DetailsModel> UndergraduateReturnedNonStandardYearofInstance(
            List<FilteredLearner> learners,
            IDictionary<string, LARSLearningDelivery> larsLearningDeliveryDictionary)
        {
            var nationalNvqLevelV2 = new[] { "4", "5", "6", "H" };
            var notInLearnAimRefTypes = new[] { "6001", "6004", "9103", "9115" };
            var inLearnAimRefTypes = new[] { "1449", "1458", "1459", "6003" };

            return learners
                .SelectMany(l => l.FilteredLearningDeliveries
                .Where(ld =>
                {
                    var larsDelivery = larsLearningDeliveryDictionary[ld.LearnAimRef];

                    // && binds tighter than ||, so the LARS test passes either when the level is
                    // in nationalNvqLevelV2 and the aim type is not excluded, or when the aim type
                    // is in inLearnAimRefTypes regardless of level. The outer parentheses keep the
                    // start-date and TYPEYR tests applied to both branches.
                    return ld.LearnStartDate.Year == _academicYearService.YearStart.Year &&
                                              ld.LearnStartDate.Month >= 8 &&
                                              ld.LearningDeliveryHEEntity?.TYPEYR == 2 &&
                                              (nationalNvqLevelV2.Contains(larsDelivery.NotionalNVQLevelv2) && !notInLearnAimRefTypes.Contains(larsDelivery.LearnAimRefType) ||
                                              inLearnAimRefTypes.Contains(larsDelivery.LearnAimRefType));
                })
                .Select(ld =>
                    CreateDetailsModel(l, ld, "Undergraduate learners returned as being on a non-standard year of instance  (TYPEYR=2), but the learning activity seems to be contained within the academic year. ")))
                .ToList();
        }
    }
}
