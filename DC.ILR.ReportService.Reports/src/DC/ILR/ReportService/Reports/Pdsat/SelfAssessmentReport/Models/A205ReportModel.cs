/*
 * Header fields plus A205 rows; the row list starts empty, so a fresh model renders just its
 * header.
 */
using System.Collections.Generic;

namespace DC.ILR.ReportService.Reports.Pdsat.SelfAssessmentReport.Models
{
    public class A205ReportModel : HeaderModel
    {
        public A205ReportModel()
        {
            TabData = new List<A205Model>();
        }

        public List<A205Model> TabData { get; set; }
    }
}
