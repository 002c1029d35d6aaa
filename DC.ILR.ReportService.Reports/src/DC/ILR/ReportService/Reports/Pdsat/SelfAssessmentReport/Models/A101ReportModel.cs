/*
 * Header fields plus A101 rows; the row list starts empty, so a fresh model renders just its
 * header.
 */
using System.Collections.Generic;

namespace DC.ILR.ReportService.Reports.Pdsat.SelfAssessmentReport.Models
{
    public class A101ReportModel : HeaderModel
    {
        public A101ReportModel()
        {
            TabData = new List<A101Model>();
        }

        public List<A101Model> TabData { get; set;}
    }
}
