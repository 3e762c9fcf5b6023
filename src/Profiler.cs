/*
 * Adds up timed spans under a name and reports them as a share of a total the caller supplies;
 * every instance adds itself to AllProfilers.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace AcidRainHeroes
{
    class Profiler
    {
        string name;
        double elapsedTime;
        Stopwatch stopwatch;

        public static List<Profiler> AllProfilers = new List<Profiler>();

        public Profiler(string name)
        {
            this.name = name;
            AllProfilers.Add(this);
        }

        public void Start()
        {
            stopwatch = Stopwatch.StartNew();
        }

        /// <summary>
        /// Adds the time since the last Start, so Start must run first.
        /// </summary>
        public void Stop()
        {
            elapsedTime += stopwatch.Elapsed.TotalSeconds;
        }

        public void Print(double totalTime)
        {
            // For example, 0.004 seconds against totalTime 0.016 prints 25.00%.
            Trace.WriteLine(string.Format("{0}: {1:F2}%", name, elapsedTime * 100d / totalTime));
            elapsedTime = 0d;
        }
    }
}
