/*
 * Holds one learner's reference number and that learner's list of period earnings.
 */
using System.Collections.Generic;

namespace DC.ILR.FundingService.GSO.FundingOutput.Model.Output
{
    public class GSOLearner
    {
        public string LearnRefNumber { get; set; }

        public List<GSOEarning> Earnings { get; set; }
    }
}
