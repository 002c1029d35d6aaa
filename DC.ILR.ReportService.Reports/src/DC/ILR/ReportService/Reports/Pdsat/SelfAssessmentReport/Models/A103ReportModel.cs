/*
 * Header fields plus A103 rows; the row list starts empty, so a fresh model renders just its
 * header.
 */
using System.Collections.Generic;

namespace DC.ILR.ReportService.Reports.Pdsat.SelfAssessmentReport.Models
{
    public class A103ReportModel : HeaderModel
    {
        public A103ReportModel()
        {
            TabData = new List<A103Model>();
        }

        public List<A103Model> TabData { get; set;}
    }
}
