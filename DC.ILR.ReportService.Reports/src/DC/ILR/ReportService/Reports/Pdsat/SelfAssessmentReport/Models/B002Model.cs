/*
 * Header fields plus a LearnerMatches list instead of TabData, which the constructor starts empty.
 */
using System.Collections.Generic;

namespace DC.ILR.ReportService.Reports.Pdsat.SelfAssessmentReport.Models
{
    public class B002Model : HeaderModel
    {
        public B002Model()
        {
            LearnerMatches = new List<LearnerMatch>();
        }

        public List<LearnerMatch> LearnerMatches { get; set; }
    }
}
