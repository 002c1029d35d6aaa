/*
 * Header fields plus A520 rows; the row list starts empty, so a fresh model renders just its
 * header.
 */
using System.Collections.Generic;

namespace DC.ILR.ReportService.Reports.Pdsat.SelfAssessmentReport.Models
{
    public class A520ReportModel : HeaderModel
    {
        public A520ReportModel()
        {
            TabData = new List<A520Model>();
        }

        public List<A520Model> TabData { get; set; }
    }
}
