using System;

namespace Encore.Logger
{
    /// <summary>
    /// Writes log entries to standard error.
    /// </summary>
    public static class Log
    {
        /// <summary>
        /// Writes one line naming the type, the message and the exception.
        /// </summary>
        /// <param name="message">What failed</param>
        /// <param name="ex">The exception</param>
        /// <param name="type">The type that logs</param>
        public static void LogError(string message, System.Exception ex, Type type)
        {
            // Only the exception's type name and message are written, without inner exceptions or
            // stack trace. The tests match on this text.
            Console.Error.WriteLine("ERROR " + type.FullName + ": " + message + " " + ex.GetType().FullName + ": " + ex.Message);
        }
    }
}
