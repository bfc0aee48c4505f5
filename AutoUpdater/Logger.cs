/*
 * Static wrappers that send messages to Unity's Debug log at info, warning or error level, plus an
 * assert.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

namespace AutoUpdater
{
    public static class Logger
    {
        /// <summary>
        /// The compiler fills CallerFilePath and CallerLineNumber at each call site, so callers
        /// pass only the message.
        /// </summary>
        public static void Info(string message, [CallerFilePath] string file = "", [CallerLineNumber] int line = -1)
        {
            Debug.Log(message);
        }

        public static void Warning(string message, [CallerFilePath] string file = "", [CallerLineNumber] int line = -1)
        {
            Debug.LogWarning(message);
        }

        public static void Error(string message, [CallerFilePath] string file = "", [CallerLineNumber] int line = -1)
        {
            Debug.LogError(message);
        }

        public static void Assert(bool condition, string message = "", [CallerFilePath] string file = "", [CallerLineNumber] int line = 0)
        {
            // Unity logs the message only when condition is false.
            Debug.Assert(condition, message);
        }
    }
}
