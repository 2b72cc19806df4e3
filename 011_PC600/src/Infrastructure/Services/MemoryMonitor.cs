// Stand-in for the in-house MemoryMonitor (not in the tree), written from its caller
// (KizoneDeviceService.StartMemoryCheck): watches the program memory load against a percentage.
using System;
using System.Threading;
using OpenNETCF.WindowsCE;

namespace PC600.Infrastructure.Services
{
    internal class MemoryMonitor : IDisposable
    {
        Timer m_timer;

        public static MemoryMonitor CreatePercentageProgramMemoryMonitor(int percentThreshold)
        {
            var monitor = new MemoryMonitor();
            monitor.m_timer = new Timer(s =>
            {
                if (MemoryManagement.MemoryLoad >= percentThreshold)
                    NETLogger.NetLogger.Instance.WriteLine("Program memory load above " + percentThreshold + "%");
            }, null, 0, 10000);
            return monitor;
        }

        public void Dispose()
        {
            m_timer.Dispose();
        }
    }
}
