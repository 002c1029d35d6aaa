/*
 * Checks the order and membership of the attribute name lists: the entity list must open with the
 * global entity, and rulebase version must appear among the outputs but not the inputs.
 */
using System.Linq;
using RALNEZO.ILR.FundingService.FM37.Service.Constants;
using Xunit;

namespace Tests
{
    public class AttributesTests
    {
        [Fact]
        public void ListsHandTheEngineNamesInOrder()
        {
            var entities = Attributes.EntityList.ToList();
            Assert.Equal(Attributes.EntityGlobal, entities.First());
            Assert.Contains(Attributes.EntitySkillsBootcampContracts, entities);

            Assert.Contains(Attributes.LearnRefNumber, Attributes.ExpectedInputAttributes);
            Assert.DoesNotContain(Attributes.RulebaseVersion, Attributes.ExpectedInputAttributes);
            Assert.Contains(Attributes.RulebaseVersion, Attributes.ExpectedOutputAttributes);
            // The last output attribute is pinned, so adding a new output after it breaks this
            // assertion.
            Assert.Equal(Attributes.LearnDelTheoryTestPassed, Attributes.ExpectedOutputAttributes.Last());
        }
    }
}
