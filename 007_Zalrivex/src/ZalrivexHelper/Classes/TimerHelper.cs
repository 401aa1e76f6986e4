using System;
using System.Diagnostics;
using Zalrivex.Skyline.Library.Debugging;

namespace ZalrivexHelper.Classes
{
    /// <summary>
    /// Times the block it is created for (a using block) and writes the time taken to the debug log
    /// under the given name when the block ends.
    /// </summary>
    public class TimerHelper : IDisposable
    {
        private readonly string name;
        private readonly Stopwatch stopwatch = Stopwatch.StartNew();

        public TimerHelper(string name)
        {
            this.name = name;
        }

        public void Dispose()
        {
            stopwatch.Stop();
            Logging.DebugLog(name, "TimerHelper", stopwatch.ElapsedMilliseconds + " ms");
        }
    }
}
