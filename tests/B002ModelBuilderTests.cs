/*
 * Tests B002ModelBuilder, which reports learners whose personal details match another learner's,
 * giving each a match id and the number of the rule that matched. Person sets ULN, family name,
 * birth year and NI number on ReportData's default learner.
 */
using System;
using System.Linq;
using DC.ILR.Model;
using DC.ILR.ReportService.Reports.Pdsat.SelfAssessmentReport.Tabs.B002;
using Xunit;
using static Tests.ReportData;

namespace Tests
{
    public class B002ModelBuilderTests
    {
        [Fact]
        public void GroupsLearnersWhoseDetailsAllMatch()
        {
            // A1 and A2 differ only in ULN, so they form a rule 1 match; X1 shares nothing with
            // them and is left out, so both counts come to 2.
            var learners = new[] { Person("A1", 1111111111, "Smith", 2000, "AB123456C"), Person("A2", 2222222222, "Smith", 2000, "AB123456C"), Person("X1", 4444444444, "Brown", 1990, null) };

            var model = new B002ModelBuilder().Build(Context(), Data(learners));

            Assert.Equal("Test College", model.ProviderName);
            Assert.Equal(2, model.RecordCount);
            Assert.Equal(2, model.LearnerCount);
            Assert.All(model.LearnerMatches, m => Assert.Equal(1, m.DuplicateType));
            Assert.Equal(new[] { "A1", "A2" }, model.LearnerMatches.Select(m => m.LearnRefNumber));
            Assert.Equal(new DateOnly(2000, 5, 17), model.LearnerMatches[0].DateOfBirth);
        }

        [Fact]
        public void ReportsEachLearnerUnderTheFirstRuleThatMatches()
        {
            // A1 and A2 also share name and birth date, as B1 and B2 do, yet they appear only
            // under rule 1; C and D pairs each share only a ULN, and the pair on 9999999999
            // appears in no match.
            var learners = new[]
            {
                Person("A1", 1111111111, "Smith", 2000, "AB123456C"),
                Person("A2", 2222222222, "Smith", 2000, "AB123456C"),
                Person("B1", 5555555555, "Jones", 2000, null),
                Person("B2", 6666666666, "Jones", 2000, null),
                Person("C1", 9999999999, "Green", 1981, null),
                Person("C2", 9999999999, "White", 1982, null),
                Person("D1", 3333333333, "Black", 1983, null),
                Person("D2", 3333333333, "Grey", 1984, null),
            };

            var model = new B002ModelBuilder().Build(Context(), Data(learners));

            // MatchId counts up over reported groups only, so the D pair gets 3 while
            // DuplicateType gives its rule number, 8.
            Assert.Equal(
                new[] { ("A1", 1, 1), ("A2", 1, 1), ("B1", 2, 2), ("B2", 2, 2), ("D1", 3, 8), ("D2", 3, 8) },
                model.LearnerMatches.Select(m => (m.LearnRefNumber, m.MatchId, m.DuplicateType)));
            Assert.Equal(5, model.LearnerCount);
        }

        /// <summary>
        /// Every birth date is 17 May, so birthYear alone decides whether two learners' birth dates
        /// match.
        /// </summary>
        private static Learner Person(string learnRefNumber, long uln, string familyName, int birthYear, string niNumber)
        {
            var learner = Learner(learnRefNumber);
            learner.ULN = uln;
            learner.FamilyName = familyName;
            learner.DateOfBirthNullable = new DateTime(birthYear, 5, 17);
            learner.NINumber = niNumber;
            return learner;
        }
    }
}
