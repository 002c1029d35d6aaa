/*
 * Header fields plus A104 rows; the row list starts empty, so a fresh model renders just its
 * header.
 */
using System.Collections.Generic;

namespace DC.ILR.ReportService.Reports.Pdsat.SelfAssessmentReport.Models
{
    public class A104ReportModel : HeaderModel
    {
        public A104ReportModel()
        {
            TabData = new List<A104Model>();
        }

        public List<A104Model> TabData { get; set;}
    }
}
