/*
 * Finds groups of learners in an ILR submission who look like the same person and turns each group
 * member into a numbered match row for a self-assessment tab. Build fills the header fields, then
 * runs eight grouping rules in a fixed order, each with its own duplication type. Rules two to
 * eight skip any learner whose ULN already appears in a match from an earlier rule. All rules
 * share the _matchId counter, so every reported group gets the next id in sequence.
 * MapLearnerToMatch turns each group member into one row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DC.ILR.Model.Interface;
using DC.ILR.ReportService.Models.ReferenceData;
using DC.ILR.ReportService.Reports.Pdsat.SelfAssessmentReport.Models;
using DC.ILR.ReportService.Service.Interface;

namespace DC.ILR.ReportService.Reports.Pdsat.SelfAssessmentReport.Tabs.B002
{
    public class B002ModelBuilder : BaseTabModelBuilder, IModelBuilder<B002Model>
    {
        /// <summary>
        /// Rule 8 does not report a group whose shared ULN equals this value.
        /// </summary>
        private const long IgnoredULN = 9999999999;
        /// <summary>
        /// Each rule writes exactly one of these values into DuplicateType, so a row records which
        /// rule matched it.
        /// </summary>
        private const int DuplicationTypeOne = 1;
        private const int DuplicationTypeTwo = 2;
        private const int DuplicationTypeThree = 3;
        private const int DuplicationTypeFour = 4;
        private const int DuplicationTypeFive = 5;
        private const int DuplicationTypeSix = 6;
        private const int DuplicationTypeSeven = 7;
        private const int DuplicationTypeEight = 8;
        /// <summary>
        /// Increments once per reported group and is read by MapLearnerToMatch. Build never resets
        /// it, so a second Build on the same instance continues the numbering.
        /// </summary>
        private int _matchId;

        public B002Model Build(IReportServiceContext reportServiceContext, IReportServiceDependentData reportServiceDependentData)
        {
            var model = new B002Model();

            // Takes the name of the first organisation whose UKPRN equals the context UKPRN, and
            // falls back to an empty string when there is none.
            var providerName = reportServiceDependentData
                .Get<ReferenceDataRoot>()
                .Organisations.Where(o => o.UKPRN == reportServiceContext.Ukprn).FirstOrDefault()?.Name ?? string.Empty;

            model.ProviderName = providerName;
            model.Ukprn = reportServiceContext.Ukprn.ToString();
            model.IlrFile = ExtractFileName(reportServiceContext.IlrReportingFilename);
            model.LastIlrFileUpdate = reportServiceContext.LastIlrFileUpdate;
            model.Year = "2026/27";

            var learners = reportServiceDependentData.Get<IMessage>().Learners?.ToList();

            // With no learner collection the header is returned with no matches, and the counts
            // keep their default values.
            if (learners is null)
            {
                return model;
            }

            BuildReportData(model, learners);

            // RecordCount counts rows, while LearnerCount counts distinct ULNs. For example, two
            // rows from a rule 8 group that share one ULN give a RecordCount of 2 and a
            // LearnerCount of 1.
            model.RecordCount = model.LearnerMatches.Count;
            model.LearnerCount = model.LearnerMatches.DistinctBy(lm => lm.ULN).Count();

            return model;
        }

        /// <summary>
        /// The order matters: rules run from the strictest key to the loosest, and each later rule
        /// skips learners already matched. A learner is therefore labelled by the first rule that
        /// catches it.
        /// </summary>
        private void BuildReportData(B002Model model, List<ILearner> learners)
        {
            ApplyDuplicationRule1(model, learners);
            ApplyDuplicationRule2(model, learners);
            ApplyDuplicationRule3(model, learners);
            ApplyDuplicationRule4(model, learners);
            ApplyDuplicationRule5(model, learners);
            ApplyDuplicationRule6(model, learners);
            ApplyDuplicationRule7(model, learners);
            ApplyDuplicationRule8(model, learners);
        }

        private void ApplyDuplicationRule1(B002Model model, List<ILearner> learners)
        {
            // Anonymous-type keys compare every property by value, with ordinal string equality,
            // so null values group together. ToList runs the grouping before any match is added.
            // Only groups of two or more learners count.
            var duplicationGroups = learners
                .GroupBy(l => new
                {
                    FamilyName = l.FamilyName,
                    DateOfBirth = l.DateOfBirthNullable,
                    Sex = l.Sex,
                    PriorPostcode = l.PostcodePrior,
                    NationalInsuranceNumber = l.NINumber
                })
                .ToList().Where(m => m.Count() > 1);

            foreach (var group in duplicationGroups)
            {
                //Only primary keys need to be checked for everything else just add a match!
                if (group.Key.NationalInsuranceNumber is not null)
                {
                    // Only groups that get reported advance the id, so ids are consecutive across
                    // all rules.
                    _matchId++;

                    foreach (var learner in group)
                    {
                        var learnerMatch = new LearnerMatch();
                        model.LearnerMatches.Add(MapLearnerToMatch(learner, learnerMatch, DuplicationTypeOne));
                    }
                }
            }
        }

        private void ApplyDuplicationRule2(B002Model model, List<ILearner> learners)
        {
            // The skip is by ULN, not by learner instance, so a learner who shares a ULN with any
            // earlier match row is skipped even if it was never matched itself.
            var duplicationGroups = learners.Where(l => model.LearnerMatches.All(lm => lm.ULN != l.ULN)) //Don't process learners already matched
                .GroupBy(l => new
                {
                    FamilyName = l.FamilyName,
                    DateOfBirth = l.DateOfBirthNullable,
                    Sex = l.Sex,
                    PriorPostcode = l.PostcodePrior
                })
                .ToList().Where(m => m.Count() > 1);

            // There is no null check here, so learners whose family name, date of birth, sex and
            // prior postcode are all null, or alike, are still reported together.
            foreach (var group in duplicationGroups)
            {
                _matchId++;
                foreach (var learner in group)
                {
                    var learnerMatch = new LearnerMatch();
                    model.LearnerMatches.Add(MapLearnerToMatch(learner, learnerMatch, DuplicationTypeTwo));
                }
            }
        }

        private void ApplyDuplicationRule3(B002Model model, List<ILearner> learners)
        {
            var duplicationGroups = learners.Where(l => model.LearnerMatches.All(lm => lm.ULN != l.ULN)) //Don't process learners already matched
                .GroupBy(l => new
                {
                    FamilyName = l.FamilyName,
                    DateOfBirth = l.DateOfBirthNullable,
                    Sex = l.Sex,
                    NationalInsuranceNumber = l.NINumber
                })
                .ToList().Where(m => m.Count() > 1);

            foreach (var group in duplicationGroups)
            {
                // This is rule 1 without the prior postcode. It catches learners who agree on
                // name, date of birth, sex and a non-null NI number but whose postcodes differ.
                if (group.Key.NationalInsuranceNumber is not null)
                {
                    _matchId++;
                    foreach (var learner in group)
                    {
                        var learnerMatch = new LearnerMatch();
                        model.LearnerMatches.Add(MapLearnerToMatch(learner, learnerMatch, DuplicationTypeThree));
                    }
                }
            }
        }

        private void ApplyDuplicationRule4(B002Model model, List<ILearner> learners)
        {
            // This is the loosest name-based key: family name, date of birth and sex alone. Every
            // group of two or more is reported, including groups where these fields are null.
            var duplicationGroups = learners.Where(l => model.LearnerMatches.All(lm => lm.ULN != l.ULN)) //Don't process learners already matched
                .GroupBy(l => new
                {
                    FamilyName = l.FamilyName,
                    DateOfBirth = l.DateOfBirthNullable,
                    Sex = l.Sex,
                })
                .ToList().Where(m => m.Count() > 1);

            foreach (var group in duplicationGroups)
            {
                _matchId++;

                foreach (var learner in group)
                {
                    var learnerMatch = new LearnerMatch();
                    model.LearnerMatches.Add(MapLearnerToMatch(learner, learnerMatch, DuplicationTypeFour));
                }
            }
        }

        private void ApplyDuplicationRule5(B002Model model, List<ILearner> learners)
        {
            // Family name is left out of the key, so learners with a different surname but the
            // same date of birth, sex, postcode and non-null NI number are matched here as type 5.
            var duplicationGroups = learners.Where(l => model.LearnerMatches.All(lm => lm.ULN != l.ULN)) //Don't process learners already matched
                .GroupBy(l => new
                {
                    DateOfBirth = l.DateOfBirthNullable,
                    Sex = l.Sex,
                    PriorPostcode = l.PostcodePrior,
                    NationalInsuranceNumber = l.NINumber,
                })
                .ToList().Where(m => m.Count() > 1);

            foreach (var group in duplicationGroups)
            {
                //Only primary keys need to be checked for everything else just add a match!

                if (group.Key.NationalInsuranceNumber is not null)
                {
                    _matchId++;

                    foreach (var learner in group)
                    {
                        var learnerMatch = new LearnerMatch();
                        model.LearnerMatches.Add(MapLearnerToMatch(learner, learnerMatch, DuplicationTypeFive));
                    }
                }
            }
        }

        private void ApplyDuplicationRule6(B002Model model, List<ILearner> learners)
        {
            // Same as rule 5 without the NI number. Any group is reported, including groups where
            // date of birth and postcode are null.
            var duplicationGroups = learners.Where(l => model.LearnerMatches.All(lm => lm.ULN != l.ULN)) //Don't process learners already matched
                .GroupBy(l => new
                {
                    DateOfBirth = l.DateOfBirthNullable,
                    Sex = l.Sex,
                    PriorPostcode = l.PostcodePrior
                })
                .ToList().Where(m => m.Count() > 1);

            foreach (var group in duplicationGroups)
            {
                _matchId++;
                foreach (var learner in group)
                {
                    var learnerMatch = new LearnerMatch();
                    model.LearnerMatches.Add(MapLearnerToMatch(learner, learnerMatch, DuplicationTypeSix));
                }
            }
        }

        private void ApplyDuplicationRule7(B002Model model, List<ILearner> learners)
        {
            // Groups by NI number alone. For example, three not-yet-matched learners with the same
            // non-null NI number become one type 7 group with a single match id.
            var duplicationGroups = learners.Where(l => model.LearnerMatches.All(lm => lm.ULN != l.ULN)) //Don't process learners already matched
                .GroupBy(l => new
                {
                    NationalInsuranceNumber = l.NINumber,
                })
                .ToList().Where(m => m.Count() > 1);

            foreach (var group in duplicationGroups)
            {
                if (group.Key.NationalInsuranceNumber is not null)
                {
                    _matchId++;

                    foreach (var learner in group)
                    {
                        var learnerMatch = new LearnerMatch();
                        model.LearnerMatches.Add(MapLearnerToMatch(learner, learnerMatch, DuplicationTypeSeven));
                    }
                }
            }
        }

        private void ApplyDuplicationRule8(B002Model model, List<ILearner> learners)
        {
            // Groups by ULN alone, so this catches learners who share a ULN but survived every
            // earlier rule.
            var duplicationGroups = learners.Where(l => model.LearnerMatches.All(lm => lm.ULN != l.ULN)) //Don't process learners already matched
                .GroupBy(l => new
                {
                    ULN = l.ULN,
                })
                .ToList().Where(m => m.Count() > 1);

            foreach (var group in duplicationGroups)
            {
                // Only the ignored ULN value is skipped; every other repeated ULN is reported.
                if (group.Key.ULN != IgnoredULN)
                {
                    _matchId++;

                    foreach (var learner in group)
                    {
                        var learnerMatch = new LearnerMatch();
                        model.LearnerMatches.Add(MapLearnerToMatch(learner, learnerMatch, DuplicationTypeEight));
                    }
                }
            }
        }
        
        /// <summary>
        /// Fills the supplied match from the learner and stamps it with the current _matchId, so
        /// the caller must increment the counter before mapping a group. Returns the same instance
        /// it was given.
        /// </summary>
        private LearnerMatch MapLearnerToMatch(ILearner learner, LearnerMatch match, int matchType)
        {
            match.MatchId = _matchId;
            match.DuplicateType = matchType;
            match.LearnRefNumber = learner.LearnRefNumber;
            match.PrevLearnRefNumber = learner.PrevLearnRefNumber;
            match.ULN = learner.ULN;
            match.FamilyName = learner.FamilyName;
            match.GivenNames = learner.GivenNames;
            // Only the date part is kept; any time of day on the source value is dropped, and a
            // missing date stays null.
            match.DateOfBirth = learner.DateOfBirthNullable.HasValue ? DateOnly.FromDateTime(learner.DateOfBirthNullable.Value) : null;
            match.Sex = learner.Sex;
            match.AddressLine1 = learner.AddLine1;
            match.AddressLine2 = learner.AddLine2;
            match.AddressLine3 = learner.AddLine3;
            match.AddressLine4 = learner.AddLine4;
            match.PostcodePrior = learner.PostcodePrior;
            match.NINumber = learner.NINumber;
            // SingleOrDefault throws InvalidOperationException if a learner has more than one
            // monitoring with occurrence "A" (or "B" on the next line). With no such entry, or no
            // collection at all, the field is null.
            match.ProviderSpecifiedLearnerMonitoringA = learner.ProviderSpecLearnerMonitorings?.SingleOrDefault(mon => mon.ProvSpecLearnMonOccur == "A")?.ProvSpecLearnMon;
            match.ProviderSpecifiedLearnerMonitoringB = learner.ProviderSpecLearnerMonitorings?.SingleOrDefault(mon => mon.ProvSpecLearnMonOccur == "B")?.ProvSpecLearnMon;

            return match;
        }
    }
}
