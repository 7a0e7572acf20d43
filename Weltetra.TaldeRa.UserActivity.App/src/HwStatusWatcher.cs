using System;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Linq;
using System.Management;
using System.Timers;
using Weltetra.TaldeRa.UserActivity.Svc.Interfaces;

namespace Weltetra.TaldeRa.UserActivity.App
{
    [Export(typeof (IActivityWatcher))]
    public class HwStatusWatcher : IActivityWatcher
    {
        private const double CheckTimeInterval = 10000.0;
        private ActivityComposer mActivityComposer;
        private bool mIsDisposed;
        private PerformanceCounter mMemPerformanceCounter;
        private PerformanceCounter mCpuPerformanceCounter;
        private byte mCpuPeak;
        private int mCpuSum;
        private int mMemPeak;
        private int mMemSum;
        private int mSampleCnt;
        private readonly object mSyncObj = new object();
        private Timer mTimer;
        private int mTotalRam = -1;

        public void Start(ActivityComposer activityComposer, SystemInputListener inputListener)
        {
            mActivityComposer = activityComposer;
            InitTotalRam();
            InitPerfCounters();
            if (mTimer == null)
            {
                mTimer = new Timer();
                mTimer.Stop();
                mTimer.Interval = CheckTimeInterval;
                mTimer.AutoReset = false;
                mTimer.Elapsed += mTimer_Elapsed;
                mTimer.Start();
            }
        }

        void mTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                lock (mSyncObj)
                {
                    if (mTimer != null)
                    {
                        CaptureSample();
                    }
                }
            }
            catch (Exception ex)
            {
                AppTracer.Instance.WriteError(ex);
                ResetValues();
            }
            finally
            {
                mTimer.Start();
            }
        }

        private void CaptureSample()
        {
            mSampleCnt++;

            int memUsed, cpuOccupancy;

            cpuOccupancy = (int)mCpuPerformanceCounter.NextValue();
            if (mCpuPeak < cpuOccupancy)
            {            
                mCpuPeak = (byte)cpuOccupancy;
            }
            mCpuSum += cpuOccupancy;

            memUsed = (int)(((mTotalRam - mMemPerformanceCounter.NextValue()) / mTotalRam) * 100f);
            if (mMemPeak < memUsed)
            {
                mMemPeak = (byte)memUsed;
            }
            mMemSum += memUsed;
        }

        private void InitTotalRam()
        {
            if (-1 == mTotalRam)
            {
                var wmiObj = new ObjectQuery("SELECT * FROM Win32_OperatingSystem");
                using (var searcher = new ManagementObjectSearcher(wmiObj))
                using (var results = searcher.Get())
                {
                    mTotalRam =  results.Cast<ManagementObject>().Select(result => (int)(ulong)result["TotalVisibleMemorySize"]).First()/1000;
                }
            }
        }

        private void InitPerfCounters()
        {
            if (mCpuPerformanceCounter == null)
            {
                mCpuPerformanceCounter = new PerformanceCounter("Processor", "% Processor Time", "_Total", true);
            }
            if (mMemPerformanceCounter == null)
            {
                mMemPerformanceCounter = new PerformanceCounter("Memory", "Available MBytes");
            }
        }

        private void ResetValues()
        {
            mCpuPeak = 0;
            mCpuSum = 0;
            mMemPeak = 0;
            mMemSum = 0;
            mSampleCnt = 0;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void Stop()
        {
            lock (mSyncObj)
            {
                mTimer.Dispose();
                mTimer = null;

                if (mCpuPerformanceCounter != null)
                {
                    mCpuPerformanceCounter.Dispose();
                    mCpuPerformanceCounter = null;
                }

                if (mMemPerformanceCounter != null)
                {
                    mMemPerformanceCounter.Dispose();
                    mMemPerformanceCounter = null;
                }

                ResetValues();
            }
        }

        public StateDto OnActivityFinishing()
        {
            Svc.Interfaces.HwUsageDto hwUsage;
            lock (mSyncObj)
            {
                CaptureSample();

                // Calculate stats
                hwUsage = new Svc.Interfaces.HwUsageDto
                              {
                                  PeakCpuUsage = mCpuPeak, 
                                  AvgCpuUsage = (byte)(mCpuSum / mSampleCnt),
                                  PeakMemUsage = (byte)mMemPeak,
                                  AvgMemUsage = (byte)(mMemSum/mSampleCnt) 
                                  };

                ResetValues();                
            }
            return hwUsage;
        }

        /// <summary>
        /// Base Dispose(bool isDisposing) executes in two distinct scenarios.
        /// If isDisposing equals true, the method has been called directly or indirectly by user's code. Managed and unmanaged   resources can be disposed.
        /// If isDisposing equals false, the method has been called by the runtime from inside the finalizer and you should not reference other objects. Only unmanaged resources can be disposed.
        /// </summary>
        /// <param name="isDisposing"></param>
        protected virtual void Dispose(bool isDisposing)
        {
            // guard multiple Dispose calls
            if (!mIsDisposed)
            {
                if (isDisposing)
                {
                    Stop();
                }

                mIsDisposed = true;
            }
        }
    }
}
