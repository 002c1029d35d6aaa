using System.Collections.Generic;

namespace DC.ILR.FundingService.GSO.FundingOutput.Model.Output
{
    /// <summary>
    /// One page of short-course earnings, or all pages once merged.
    /// </summary>
    public class GSOGlobal
    {
        public int UKPRN { get; set; }

        public int TotalPages { get; set; }

        public List<GSOLearner> Learners { get; set; }
    }
}
