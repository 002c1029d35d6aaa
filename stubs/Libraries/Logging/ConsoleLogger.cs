// Stand-in for the ESFA.DC logging implementation: writes each entry to the console.
using System;
using ESFA.DC.Logging.Interfaces;

namespace ESFA.DC.Logging
{
    public class ConsoleLogger : ILogger
    {
        public void LogError(string message, Exception exception = null)
        {
            Console.Error.WriteLine($"ERROR {message}{(exception is null ? string.Empty : " " + exception)}");
        }

        public void LogDebug(string message)
        {
            Console.WriteLine($"DEBUG {message}");
        }
    }
}
