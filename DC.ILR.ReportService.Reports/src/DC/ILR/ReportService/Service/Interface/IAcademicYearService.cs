/*
 * Gives the first and last day of one academic year.
 */
using System;

namespace DC.ILR.ReportService.Service.Interface
{
    public interface IAcademicYearService
    {
        DateOnly YearStart { get; }

        DateOnly YearEnd { get; }
    }
}
