/*
 * Root of the FM38 output, holding its learners.
 */
using System.Collections.Generic;

namespace DC.ILR.ReportService.Models.Fm38
{
    public class FM38Global
    {
        public List<FM38Learner> Learners { get; set; }
    }
}
