// Stand-in for MailBee.NET (namespace MailBee), written from its callers in Weltetra.WSFramework.Implementation
// (Service/MailService.cs, Settings.cs); not the vendor's library.
namespace MailBee
{
    using System;
    using System.IO;
    using System.Text;

    [Flags]
    public enum LogFormatOptions
    {
        None = 0
    }

    /// <summary>
    /// The sending log: one time-stamped line per step, to <see cref="Filename"/> or, with
    /// <see cref="MemoryLog"/>, to memory. Passwords are never written.
    /// </summary>
    public class Logger
    {
        private readonly StringBuilder mMemory = new StringBuilder();

        internal Logger()
        {
            FileEncoding = Global.DefaultEncoding;
            Filename = "log.txt";
            HidePasswords = true;
        }

        public bool Enabled { get; set; }

        public bool DisableOnException { get; set; }

        public Encoding FileEncoding { get; set; }

        public string Filename { get; set; }

        public LogFormatOptions Format { get; set; }

        public bool HidePasswords { get; set; }

        public bool KeepLogFileOpen { get; set; }

        public bool LogDnsQueryBody { get; set; }

        /// <summary>
        /// Bytes; 0 means no limit. A full file is moved to <see cref="OldFilename"/> (or dropped
        /// when that is not set) before the next line is written.
        /// </summary>
        public int MaxSize { get; set; }

        public bool MemoryLog { get; set; }

        public string OldFilename { get; set; }

        internal void WriteLine(string text)
        {
            if (!Enabled)
            {
                return;
            }

            var line = string.Format("[{0:yyyy-MM-dd HH:mm:ss.fff}] {1}{2}", DateTime.Now, text, Environment.NewLine);
            if (MemoryLog)
            {
                mMemory.Append(line);
                return;
            }

            try
            {
                if (MaxSize > 0 && File.Exists(Filename) && new FileInfo(Filename).Length >= MaxSize)
                {
                    if (!string.IsNullOrEmpty(OldFilename))
                    {
                        File.Delete(OldFilename);
                        File.Move(Filename, OldFilename);
                    }
                    else
                    {
                        File.Delete(Filename);
                    }
                }
                File.AppendAllText(Filename, line, FileEncoding ?? Global.DefaultEncoding);
            }
            catch (Exception)
            {
                if (!DisableOnException)
                {
                    throw;
                }
                Enabled = false;
            }
        }
    }
}
