/*
 * Test logger that keeps each error message, without its exception, in Errors for assertions and
 * drops debug messages.
 */
using System;
using System.Collections.Generic;
using ESFA.DC.Logging.Interfaces;

namespace Tests
{
    public sealed class RecordingLogger : ILogger
    {
        public List<string> Errors { get; } = new List<string>();

        public void LogError(string message, Exception exception = null) => Errors.Add(message);

        public void LogDebug(string message)
        {
        }
    }
}
