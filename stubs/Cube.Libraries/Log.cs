/* ------------------------------------------------------------------------- */
// Stand-in for the maker's logging library (namespace Cube.Log): writes to the trace.
/* ------------------------------------------------------------------------- */
using System;
using System.Diagnostics;

namespace Cube.Log
{
    public static class Operations
    {
        public static void LogError(this object src, string message, Exception err) =>
            Trace.TraceError($"{src.GetType().FullName}: {message}{Environment.NewLine}{err}");

        public static void LogWarn(this object src, string message) =>
            Trace.TraceWarning($"{src.GetType().FullName}: {message}");

        public static void LogWarn(this object src, string message, Exception err) =>
            Trace.TraceWarning($"{src.GetType().FullName}: {message}{Environment.NewLine}{err}");
    }
}
