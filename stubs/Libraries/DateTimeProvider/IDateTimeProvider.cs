// Stand-in for ESFA.DC.DateTimeProvider.Interface: only the calls this code base makes.
using System;

namespace ESFA.DC.DateTimeProvider.Interface
{
    public interface IDateTimeProvider
    {
        DateTime GetNowUtc();

        DateTime ConvertUtcToUk(DateTime utcDateTime);
    }
}
