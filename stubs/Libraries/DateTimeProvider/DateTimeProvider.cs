// Stand-in for the ESFA.DC date and time provider: the system clock and the Europe/London zone.
using System;
using ESFA.DC.DateTimeProvider.Interface;

namespace ESFA.DC.DateTimeProvider
{
    public class DateTimeProvider : IDateTimeProvider
    {
        private static readonly TimeZoneInfo UkTimeZone = TimeZoneInfo.FindSystemTimeZoneById("Europe/London");

        public DateTime GetNowUtc()
        {
            return DateTime.UtcNow;
        }

        public DateTime ConvertUtcToUk(DateTime utcDateTime)
        {
            return TimeZoneInfo.ConvertTimeFromUtc(DateTime.SpecifyKind(utcDateTime, DateTimeKind.Utc), UkTimeZone);
        }
    }
}
