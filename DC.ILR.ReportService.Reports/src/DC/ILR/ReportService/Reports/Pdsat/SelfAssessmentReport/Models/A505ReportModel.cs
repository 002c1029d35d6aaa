/*
 * Header fields plus A505 rows; the row list starts empty, so a fresh model renders just its
 * header.
 */
using System.Collections.Generic;

namespace DC.ILR.ReportService.Reports.Pdsat.SelfAssessmentReport.Models
{
    public class A505ReportModel : HeaderModel
    {
        public A505ReportModel()
        {
            TabData = new List<A505Model>();
        }

        public List<A505Model> TabData { get; set;}
    }
}
