// Stand-in for the ESFA.DC.Logging.Interfaces logger contract: only the calls this code base makes.
using System;

namespace ESFA.DC.Logging.Interfaces
{
    public interface ILogger
    {
        void LogError(string message, Exception exception = null);

        void LogDebug(string message);
    }
}
