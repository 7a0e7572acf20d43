/*
 * Appends trace lines to current_trace.log in a configurable directory and moves that file into a
 * dated archive folder once a time boundary is reached or the file grows past a size limit.
 * WriteLine asks NeedArchivation before each append. The size check costs a file refresh, so it
 * runs at most once per SizeCheckTimeSpan milliseconds, measured with Environment.TickCount. Each
 * property setter applies its new setting at once and may archive immediately. Archiving moves the
 * file, creates an empty replacement and recomputes the next time boundary from the new file's
 * creation time.
 */
using System;
using System.IO;
using System.Text;

namespace Weltetra.Gems.Trace
{
  internal class TraceFileManipulator
  {
    /// <summary>
    /// With None, IsArchivationTimeSpanExceeded is always false and UpdateArchivationTime leaves
    /// mArchivationTime unchanged, so only the size limit can trigger archiving.
    /// </summary>
    public enum ArchivationTimeSpanUnit
    {
      None = 0,
      Hour = 1,
      Day = 2,
      Week = 3,
      Month = 4
    }

    private const string CurrentTraceFileName = "current_trace.log";

    /// <summary>
    /// Milliseconds that must pass between two file-size checks in NeedArchivation; the default of
    /// 60000 means one check per minute.
    /// </summary>
    public int SizeCheckTimeSpan
    {
      get
      {
        return mSizeCheckTimeSpan;
      }
      set
      {
        mSizeCheckTimeSpan = value;
        if (NeedArchivation())
        {
          ArchiveTraceFile();
        }
      }
    }

    public ArchivationTimeSpanUnit ArchivationSpanUnit
    {
      get
      {
        return mArchivationSpanUnit;
      }
      set
      {
        mArchivationSpanUnit = value;
        // The boundary is recomputed before the check, so the check uses the new unit rather than
        // the old one.
        UpdateArchivationTime();
        if (IsArchivationTimeSpanExceeded())
        {
          ArchiveTraceFile();
        }
      }
    }

    public int ArchivationSpanValue
    {
      get
      {
        return mArchivationSpanValue;
      }
      set
      {
        mArchivationSpanValue = value;
        UpdateArchivationTime();
        if (NeedArchivation())
        {
          ArchiveTraceFile();
        }
      }
    }

    public long ArchivationFileSize
    {
      get
      {
        return mArchivationFileSize;
      }
      set
      {
        mArchivationFileSize = value;
        if (IsFileSizeExceeded())
        {
          ArchiveTraceFile();
        }
      }
    }

    public string Directory
    {
      get
      {
        return mDirectory;
      }
      set
      {
        string newDirectory;
        if (Path.IsPathRooted(value))
        {
          newDirectory = value;
        }
        else
        {
          newDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, value);
        }

        // Full paths are compared so that a relative and an absolute spelling of the same folder
        // do not cause a move. The old file is archived while mDirectory still points at the old
        // folder.
        if (Path.GetFullPath(mDirectory) != Path.GetFullPath(newDirectory))
        {
          mTraceFile.Refresh();
          ArchiveTraceFile();
          mDirectory = newDirectory;

          if (!System.IO.Directory.Exists(mDirectory))
          {
            System.IO.Directory.CreateDirectory(mDirectory);
          }

          mTraceFile = new FileInfo(Path.Combine(mDirectory, CurrentTraceFileName));

          if (NeedArchivation())
          {
            ArchiveTraceFile();
          }
        }
      }
    }

    public TraceFileManipulator()
    {
      mDirectory = AppDomain.CurrentDomain.BaseDirectory;
      mArchivationSpanUnit = ArchivationTimeSpanUnit.None;
      mArchivationSpanValue = 1;
      // The default size limit is int.MaxValue bytes, even though the field is a long.
      mArchivationFileSize = int.MaxValue;
      mSizeCheckTimeSpan = 60000;
      // Starting from the construction tick means the first throttled size check happens only
      // after one full SizeCheckTimeSpan.
      mLastTickCount = Environment.TickCount;
      mTraceFile = new FileInfo(Path.Combine(mDirectory, CurrentTraceFileName));
    }

    public void WriteLine(string msg)
    {
      if (NeedArchivation())
      {
        ArchiveTraceFile();
      }

      // open a data steam which appends at the end of the file
      using (StreamWriter stream = new StreamWriter(Path.Combine(mDirectory, CurrentTraceFileName), true, Encoding.UTF8))
      {
        // A new writer is opened for each line, so nothing holds the file open between calls, and
        // ArchiveTraceFile can move it.
        stream.WriteLine(msg);
        stream.Close();
      }
    }

    private bool IsTimeToCheckSize()
    {
      int currentTickCount = Environment.TickCount;
      // A true result also restarts the window, so calling this method consumes the current check
      // slot.
      if (mSizeCheckTimeSpan <= currentTickCount - mLastTickCount)
      {
        mLastTickCount = currentTickCount;
        return true;
      }
      return false;
    }

    private bool NeedArchivation()
    {
      // Because of short-circuiting, the size window is only consumed when the time boundary has
      // not been reached.
      return IsArchivationTimeSpanExceeded() || (IsTimeToCheckSize() && IsFileSizeExceeded());
    }

    private bool IsArchivationTimeSpanExceeded()
    {
      return ArchivationTimeSpanUnit.None != mArchivationSpanUnit && DateTime.UtcNow >= mArchivationTime;
    }

    private bool IsFileSizeExceeded()
    {
      mTraceFile.Refresh();

      if (mTraceFile.Exists && mTraceFile.Length > mArchivationFileSize)
      {
        return true;
      }

      return false;
    }

    private void ArchiveTraceFile()
    {
      mTraceFile.Refresh();
      if (mTraceFile.Exists)
      {
        DateTime createdTime = mTraceFile.CreationTimeUtc;
        DateTime lastWriteTime = mTraceFile.LastWriteTimeUtc;

        // The folder is built from creation and last-write parts, joined with a dash when they
        // differ. For example, a file created on day 30 of month 3 and last written on day 2 of
        // month 4 of one year goes to TraceArchive\<year>\3-4\30-2\.
        StringBuilder relativeDirectoryBuilder = new StringBuilder(30);
        relativeDirectoryBuilder.Append("TraceArchive\\");
        relativeDirectoryBuilder.Append(createdTime.Year);
        if (createdTime.Year != lastWriteTime.Year)
        {
          relativeDirectoryBuilder.Append('-').Append(lastWriteTime.Year);
        }
        relativeDirectoryBuilder.Append('\\').Append(createdTime.Month);
        if (createdTime.Month != lastWriteTime.Month)
        {
          relativeDirectoryBuilder.Append('-').Append(lastWriteTime.Month);
        }
        relativeDirectoryBuilder.Append('\\').Append(createdTime.Day);
        if (createdTime.Day != lastWriteTime.Day)
        {
          relativeDirectoryBuilder.Append('-').Append(lastWriteTime.Day);
        }
        relativeDirectoryBuilder.Append('\\');
        string fullDirectory = Path.Combine(mDirectory, relativeDirectoryBuilder.ToString());
        // file name does not contain time zone information - file dates are normalized to UTC
        string fileNameBase = Path.Combine(fullDirectory, string.Format("{0} - {1}", createdTime.ToString("dd.MM.yy HH_mm_ss"), lastWriteTime.ToString("dd.MM.yy HH_mm_ss")));

        DirectoryInfo directoryInfo = new DirectoryInfo(fullDirectory);

        // A freshly created folder cannot contain a same-named file, so the move needs no
        // collision check.
        if (!directoryInfo.Exists)
        {
          directoryInfo.Create();

          // in this case there is no need to write information about collision with another
          // trace file with exactly same value of times
          mTraceFile.MoveTo(string.Format("{0}.log", fileNameBase));
        }
        else
        {
          // when rate of tracing is too high ~ each tick there can happen that two files have 
          // timestamps which are the same in the second resolution.
          // in this case we need to get a new unique file name for the archived file
          string fileName = string.Format("{0}.log", fileNameBase);

          // Suffixes (1), (2) and so on are tried until a free name is found.
          if (File.Exists(fileName))
          {
            int i = 0;
            do
            {
              fileName = string.Format("{0}({1}).log", fileNameBase, ++i);
            }
            while (File.Exists(fileName));
          }

          mTraceFile.MoveTo(fileName);
        }

        // create empty trace file so writers always can write into the file
        File.Create(Path.Combine(mDirectory, CurrentTraceFileName)).Dispose();
        // MoveTo repointed mTraceFile to the archived path, so a new FileInfo is needed for the
        // current file.
        mTraceFile = new FileInfo(Path.Combine(mDirectory, CurrentTraceFileName));

        // update archivation time to the same UTC time as trace file creation time
        mTraceFile.CreationTimeUtc = DateTime.UtcNow;
        // The next boundary is based on the new, empty file.
        UpdateArchivationTime();
      }
    }

    private void UpdateArchivationTime()
    {
      // If the file does not exist yet, the current UTC time is used as its creation time.
      mTraceFile.Refresh();
      DateTime creationTime;
      if (mTraceFile.Exists)
      {
        creationTime = mTraceFile.CreationTimeUtc;
      }
      else
      {
        creationTime = DateTime.UtcNow;
      }
      switch (mArchivationSpanUnit)
      {
        case ArchivationTimeSpanUnit.Hour:
          // The time is truncated to the start of the unit, then the span is added. For example,
          // with value 2, a creation time of 14:37 gives a boundary of 16:00.
          mArchivationTime = new DateTime(creationTime.Year, creationTime.Month, creationTime.Day,
                                          creationTime.Hour, 0, 0).AddHours(mArchivationSpanValue);
          break;

        case ArchivationTimeSpanUnit.Day:
          mArchivationTime = new DateTime(creationTime.Year, creationTime.Month, creationTime.Day, 0, 0, 0).AddDays(mArchivationSpanValue);
          break;

        case ArchivationTimeSpanUnit.Week:
          // Weeks count from midnight of the creation day, not from the start of a calendar week.
          mArchivationTime = new DateTime(creationTime.Year, creationTime.Month, creationTime.Day, 0, 0, 0).AddDays(mArchivationSpanValue * 7);
          break;

        case ArchivationTimeSpanUnit.Month:
          // For example, with value 1, a file created on the 15th of month 5 reaches its boundary
          // on the 1st of month 6.
          mArchivationTime = new DateTime(creationTime.Year, creationTime.Month, 1, 0, 0, 0).AddMonths(mArchivationSpanValue);
          break;
      }
    }

    private int mSizeCheckTimeSpan;
    private ArchivationTimeSpanUnit mArchivationSpanUnit;
    private int mArchivationSpanValue;
    private long mArchivationFileSize;
    private string mDirectory;

    private FileInfo mTraceFile;
    /// <summary>
    /// The Environment.TickCount value at the last size check; IsTimeToCheckSize compares against
    /// it.
    /// </summary>
    private int mLastTickCount;
    /// <summary>
    /// The UTC moment at which IsArchivationTimeSpanExceeded starts returning true.
    /// </summary>
    private DateTime mArchivationTime;
  }
}
