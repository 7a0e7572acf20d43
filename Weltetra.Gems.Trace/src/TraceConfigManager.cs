using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Xml;
using System.Xml.Schema;

namespace Weltetra.Gems.Trace
{
    /// <summary>
    /// Reads configuration of Tracer and updates Tracer accordingly (it is unsing TraceFileManipulator). Periodically checks (FileWatcher) for new version of configuration.
    /// </summary>
    internal class TraceConfigManager : IDisposable
    {
        #region Construction

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="cfgFile">Full pathname of the tracer configuration file.</param>
        /// <param name="traceFileManipulator">Used for setting trace file archivation settings.</param>
        public TraceConfigManager(string cfgFile, TraceFileManipulator traceFileManipulator)
        {
            mTraceFileManipulator = traceFileManipulator;
            string directory = Path.GetDirectoryName(cfgFile);
            // A bare file name gives an empty directory, and the watcher needs a real one, so the
            // application base directory is used.
            if (directory.Length == 0)
                directory = AppDomain.CurrentDomain.BaseDirectory;
            string filter = Path.GetFileName(cfgFile);

            mCfgFile = cfgFile;
            mCfgFileWatcher = new FileSystemWatcher(directory, filter);
            mCfgFileWatcher.NotifyFilter =
                NotifyFilters.Attributes |
                NotifyFilters.Size |
                NotifyFilters.LastWrite |
                NotifyFilters.CreationTime |
                NotifyFilters.Security;
            mCfgFileWatcher.Created += OnCfgFileChanged;
            mCfgFileWatcher.Changed += OnCfgFileChanged;
            mCfgFileWatcher.EnableRaisingEvents = true;


            mCfgFileWaitTimer = new Timer(CfgFileChangeTimerProc);
            // Created disarmed; only a change event arms it.
            mCfgFileWaitTimer.Change(Timeout.Infinite, Timeout.Infinite);

            // The first load runs synchronously, so a missing or invalid file fails construction.
            XmlReader cfgFileReader = CreateCfgFileReader();
            LoadConfiguration(cfgFileReader);
        }

        #endregion

        #region IDisposable Implementation

        /// <summary>
        /// Destructor.
        /// </summary>
        ~TraceConfigManager()
        {
            // Only managed objects are held, so the finalizer path releases nothing.
            Dispose(false);
        }

        /// <summary>
        /// Disposes the component.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (!mIsDisposed)
            {
                if (disposing)
                {
                    mCfgFileWatcher.Dispose();
                    mCfgFileWaitTimer.Dispose();
                }
            }
            mIsDisposed = true;
        }

        #endregion

        #region CfgFile Changes Handling

        /// <summary>
        /// Handles configuration file change event - postpones loading new configuration.
        /// </summary>
        private void OnCfgFileChanged(object source, FileSystemEventArgs e)
        {
            // Disable CfgFileWatcher so it does not repeatedly signal changes.
            mCfgFileWatcher.EnableRaisingEvents = false;
            // Each watcher event arms the timer, so a burst of events collapses into one reload
            // 300 ms later. While the file cannot be opened, it retries every 500 ms.
            mCfgFileWaitTimer.Change(300, 500);
        }

        /// <summary>
        /// Loads configuration file when timer elapses. Should the cfg file not be readable yet and this method fail, the next timer tick will trigger it again.
        /// </summary>
        /// <param name="state"></param>
        private void CfgFileChangeTimerProc(object state)
        {
            XmlReader cfgFileReader = null;
            try
            {
                cfgFileReader = CreateCfgFileReader();
            }
            catch
            {
                // Next timer tick will retrigger this.
                return;
            }

            // The timer is stopped only after the file opened. If opening throws, the periodic
            // tick stays armed and tries again.
            mCfgFileWaitTimer.Change(Timeout.Infinite, Timeout.Infinite);
            try
            {
                LoadConfiguration(cfgFileReader);
            }
            catch
            {
                // An invalid configuration is skipped; the next change of the file loads it again.
            }
            finally
            {
                // Enable CfgFileWatcher back again so it can signal changes.
                mCfgFileWatcher.EnableRaisingEvents = true;
            }
        }

        #endregion

        #region New Version Configuration Loading

        private void LoadConfiguration(XmlReader cfgFileReader)
        {
            try
            {
                // Turning every source off first means a source absent from the file ends at None.
                // Sources listed later get their level back.
                TurnOffAllSources();
                cfgFileReader.ReadToFollowing("tracer");
                Tracer.Enabled = Boolean.Parse(cfgFileReader.GetAttribute("enabled"));
                LoadTraceArchivationConfiguration(cfgFileReader);
                while (LoadSourceConfiguration(cfgFileReader));
            }
            finally
            {
                if (cfgFileReader != null)
                    cfgFileReader.Close();
            }
        }

        /// <summary>
        /// Constructs schema, validates file and returns XmlReader for it.
        /// </summary>
        /// <returns></returns>
        private XmlReader CreateCfgFileReader()
        {
            // The schema must be embedded under Tracer's namespace followed by ".TracerCfg.xsd".
            string xsdResource = String.Format("{0}.TracerCfg.xsd", typeof(Tracer).Namespace);
            XmlSchema schema = XmlSchema.Read(Assembly.GetExecutingAssembly().GetManifestResourceStream(xsdResource), null);
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.Schemas.Add(schema);
            // With no validation handler, schema errors throw while the document is read, so they
            // surface inside LoadConfiguration, not here.
            settings.ValidationType = ValidationType.Schema;
            return XmlReader.Create(mCfgFile, settings);
        }

        /// <summary>
        /// Reads traceArchivationElement using passed reader.
        /// </summary>
        /// <param name="cfgFileReader"></param>
        private void LoadTraceArchivationConfiguration(XmlReader cfgFileReader)
        {
            // Holding the lock applies all archivation settings as one change for other code that
            // locks the same object.
            lock (mTraceFileManipulator)
            {
                cfgFileReader.ReadToFollowing("traceArchivation");
                mTraceFileManipulator.Directory = cfgFileReader.GetAttribute("traceDir");

                cfgFileReader.ReadToFollowing("sizeSpan");
                // The size is given in units of 1,000,000 bytes, so size="5" gives 5,000,000.
                mTraceFileManipulator.ArchivationFileSize = Int64.Parse(cfgFileReader.GetAttribute("size"))*1000000L;

                // timeSpan must be a later sibling of sizeSpan. Without it, time-based rollover is
                // off.
                if (cfgFileReader.ReadToNextSibling("timeSpan"))
                {
                    mTraceFileManipulator.ArchivationSpanUnit = (TraceFileManipulator.ArchivationTimeSpanUnit)Enum.Parse(typeof(TraceFileManipulator.ArchivationTimeSpanUnit), cfgFileReader.GetAttribute("unit"));
                    mTraceFileManipulator.ArchivationSpanValue = Int32.Parse(cfgFileReader.GetAttribute("value"));
                }
                else
                {
                    mTraceFileManipulator.ArchivationSpanUnit = TraceFileManipulator.ArchivationTimeSpanUnit.None;
                }
            }
        }

        /// <summary>
        /// Using passed XmlReader reads "source" element, if present creates TraceSource configured accordingly.
        /// </summary>
        /// <param name="cfgFileReader"></param>
        /// <returns>True if "source" element was successfully read and TraceSource with described set up. False if no "source" element follows in passed document.</returns>
        private bool LoadSourceConfiguration(XmlReader cfgFileReader)
        {
            // This scans forward in document order, so every remaining source element is found at
            // any depth.
            if (!cfgFileReader.ReadToFollowing("source"))
                return false;
            string name = cfgFileReader.GetAttribute("name");
            string level = cfgFileReader.GetAttribute("level");
            TraceSource source = Tracer.CreateSource(name);
            // Enum.Parse is case-sensitive, so the level text must match a TracingLevel member
            // exactly.
            source.Level = (TraceSource.TracingLevel)Enum.Parse(typeof(TraceSource.TracingLevel), level);
            return true;
        }

        /// <summary>
        /// Traverses all sources and sets their level to None.
        /// </summary>
        private void TurnOffAllSources()
        {
            // Locks the collection so code that locks it too cannot change it during enumeration.
            lock (Tracer.Sources)
            {
                foreach (TraceSource source in Tracer.Sources.Values)
                {
                    source.Level = TraceSource.TracingLevel.None;
                }
            }
        }
        
        #endregion

        #region Private Fields

        private FileSystemWatcher mCfgFileWatcher;
        private Timer mCfgFileWaitTimer;
        private string mCfgFile;
        private TraceFileManipulator mTraceFileManipulator;
        private bool mIsDisposed;
        #endregion
    }
}
