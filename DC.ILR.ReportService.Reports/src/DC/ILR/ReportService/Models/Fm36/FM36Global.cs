/*
 * Root of the FM36 output; A205ModelBuilder finds learners in it by LearnRefNumber.
 */
using System.Collections.Generic;

namespace DC.ILR.ReportService.Models.Fm36
{
    public class FM36Global
    {
        public List<FM36Learner> Learners { get; set; }
    }
}
