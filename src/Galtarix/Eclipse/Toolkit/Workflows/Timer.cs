using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Galtarix.Eclipse.Toolkit.Workflows
{
    /// <summary>
    /// Accumulates the elapsed and the thread CPU time of an interval that starts and stops
    /// many times, on one thread. Nested starts count as one interval.
    /// </summary>
    public class Timer
    {
        private Stopwatch m_Elapsed = new Stopwatch();
        private double m_ThreadCPUTime;
        private double m_CPUStart;
        private int m_Count;
        private int m_Depth;

        public void Start()
        {
            if (m_Depth++ == 0)
            {
                m_CPUStart = CurrentThreadCPUTime();
                m_Elapsed.Start();
            }
        }

        public void Stop()
        {
            if (m_Depth > 0 && --m_Depth == 0)
            {
                m_Elapsed.Stop();
                m_ThreadCPUTime += CurrentThreadCPUTime() - m_CPUStart;
                m_Count++;
            }
        }

        public void Reset()
        {
            m_Elapsed.Reset();
            m_ThreadCPUTime = 0;
            m_Count = 0;
            m_Depth = 0;
        }

        /// <summary>
        /// Elapsed time of all intervals, in seconds.
        /// </summary>
        public double ElapsedTime
        {
            get { return m_Elapsed.Elapsed.TotalSeconds; }
        }

        /// <summary>
        /// CPU time the timing thread spent in all intervals, in seconds.
        /// </summary>
        public double ThreadCPUTime
        {
            get { return m_ThreadCPUTime; }
        }

        /// <summary>
        /// Number of intervals timed.
        /// </summary>
        public int Count
        {
            get { return m_Count; }
        }

        /// <summary>
        /// Elapsed time of an interval on average, in milliseconds.
        /// </summary>
        public double AverageElapsedTime
        {
            get { return m_Count == 0 ? 0 : ElapsedTime * 1000 / m_Count; }
        }

        /// <summary>
        /// Thread CPU time of an interval on average, in milliseconds.
        /// </summary>
        public double AverageThreadCPUTime
        {
            get { return m_Count == 0 ? 0 : ThreadCPUTime * 1000 / m_Count; }
        }

        private struct Timespec
        {
            public long Seconds;
            public long Nanoseconds;
        }

        private const int CLOCK_THREAD_CPUTIME_ID = 3;

        [DllImport("libc", EntryPoint = "clock_gettime")]
        private static extern int ClockGetTime(int clock, out Timespec time);

        /// <summary>
        /// CPU time of the calling thread so far, in seconds.
        /// </summary>
        private static double CurrentThreadCPUTime()
        {
            Timespec time;
            ClockGetTime(CLOCK_THREAD_CPUTIME_ID, out time);
            return time.Seconds + time.Nanoseconds / 1e9;
        }
    }
}
