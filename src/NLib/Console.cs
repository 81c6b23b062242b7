using System;
using System.Diagnostics;

namespace NLib
{
    /// <summary>
    /// Log output of the game. A failed assert is logged as an error with the caller's stack, and
    /// the game goes on.
    /// </summary>
    public static class Console
    {
        public static void assert(bool condition)
        {
            if (condition == false)
            {
                fail("Assertion failed");
            }
        }

        public static void assert(bool condition, string format, params object[] args)
        {
            if (condition == false)
            {
                fail("Assertion failed: " + format_(format, args));
            }
        }

        public static void trace(string format, params object[] args)
        {
            UnityEngine.Debug.Log(format_(format, args));
        }

        public static void error(string format, params object[] args)
        {
            UnityEngine.Debug.LogError(format_(format, args));
        }

        public static void debug(string message)
        {
            UnityEngine.Debug.Log(message);
        }

        static void fail(string message)
        {
            // Skips this frame and assert itself, so the stack starts at the caller.
            UnityEngine.Debug.LogError(message + "\n" + new StackTrace(2, true).ToString());
        }

        /// <summary>
        /// Messages are often built by concatenation and may hold braces, so they are formatted
        /// only when arguments are given.
        /// </summary>
        static string format_(string format, object[] args)
        {
            if (args == null || args.Length == 0)
            {
                return format;
            }

            return String.Format(format, args);
        }
    }
}
