/*
 * Root of the FM35 output, holding its learners.
 */
using System.Collections.Generic;

namespace DC.ILR.ReportService.Models.Fm35
{
    public class FM35Global
    {
        public List<FM35Learner> Learners { get; set; }
    }
}
