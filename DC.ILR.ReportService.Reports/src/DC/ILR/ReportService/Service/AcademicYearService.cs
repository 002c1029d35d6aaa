using System;
using DC.ILR.ReportService.Service.Interface;

namespace DC.ILR.ReportService.Service
{
    /// <summary>
    /// The 2026/27 academic year that every tab prints.
    /// </summary>
    public class AcademicYearService : IAcademicYearService
    {
        public DateOnly YearStart => new DateOnly(2026, 8, 1);

        public DateOnly YearEnd => new DateOnly(2027, 7, 31);
    }
}
