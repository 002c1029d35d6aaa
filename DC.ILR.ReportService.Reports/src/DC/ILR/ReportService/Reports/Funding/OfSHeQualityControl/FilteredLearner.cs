using System.Collections.Generic;
using DC.ILR.Model.Interface;

namespace DC.ILR.ReportService.Reports.Funding.OfSHeQualityControl
{
    /// <summary>
    /// A learner with those of its deliveries that the report checks.
    /// </summary>
    public class FilteredLearner
    {
        public ILearner Learner { get; set; }

        public List<ILearningDelivery> FilteredLearningDeliveries { get; set; }
    }
}
