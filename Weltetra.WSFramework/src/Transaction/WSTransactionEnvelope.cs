/*
 * Base envelope around one service operation. The constructor starts a logical operation, and
 * subclasses set the stopwatch and may open a transaction scope. Callers do their work, call
 * Commit on success, then dispose. Dispose commits and completes the scope only if Commit ran and
 * otherwise rolls back, then stops the stopwatch and the logical operation. Helpers turn XML text
 * into service objects and back, serialise exceptions as faults, and validate XML against schema
 * files cached under a shared lock.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Mime;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Weltetra.Gems.Trace;
using Weltetra.WSFramework.Exceptions;
using Weltetra.WSFramework.Interface;
using Weltetra.WSFramework.Interface.Entity;

namespace Weltetra.WSFramework.Transaction
{
    public class WSTransactionEnvelope : IDisposable
    {
        /// <summary>
        /// Cache keyed by relative schema path and shared by all envelopes; it is read and written
        /// only while holding _sync.
        /// </summary>
        private static Dictionary<string, XmlSchemaSet> _schemaFiles =
            new Dictionary<string, XmlSchemaSet>();

        /// <summary>
        /// Subclasses also use this lock for their once-only setup.
        /// </summary>
        protected static object _sync = new object();

        private string _resourceName;

        /// <summary>
        /// Set by subclass constructors; Dispose uses it without a check, so every subclass must
        /// set it.
        /// </summary>
        protected OperationStopwatch _serviceOperationStopwatch;

        private bool _isDisposed;
        protected WSTransactionScope _transactionScope;
        /// <summary>
        /// Set by Commit; Dispose reads it to choose commit or rollback, and clears it if
        /// committing throws.
        /// </summary>
        private bool _success;

        public WSTransactionEnvelope(string resourceName)
        {
            CorrelationManager.StartLogicalOperation();
            _resourceName = resourceName;
        }

        public WSTransactionScope TransactionScope
        {
            get { return _transactionScope; }
        }

        protected void CreateTransactionScope(TimeSpan? timeOut)
        {
            _transactionScope = new WSTransactionScope(timeOut);
        }

        /// <summary>
        /// Converts the exception into a framework fault and returns that fault's XML text.
        /// </summary>
        public string SerializeException(Exception ex)
        {
            WSFrameworkFault ofault = WSServiceFaultProvider.ConvertExceptionToFault(ex);
            string output = Serialize(ofault);
            return output;
        }

        public OperationStopwatch Tracer
        {
            get
            {
                return _serviceOperationStopwatch;
            }
        }

        /// <summary>
        /// Two stages: XML text becomes the wire type TWcf, then a tree copy turns it into the
        /// implementation type.
        /// </summary>
        public TImpl DeserializeInput<TImpl, TWcf>(string input)
            where TImpl : class, ICommonDataEntityBase, new()
            where TWcf : IMetaClass, new()
        {
            TWcf wsObject = Deserialize<TWcf>(input);
            TImpl serviceObject = WsServiceBase.CopyTreeEnvelopeIn<TImpl>(wsObject);
            return serviceObject;
        }

        /// <summary>
        /// Builds a new XmlSerializer on each call; malformed input makes Deserialize throw
        /// InvalidOperationException.
        /// </summary>
        public TWcf Deserialize<TWcf>(string input)
        {
            XmlSerializer ser = new XmlSerializer(typeof(TWcf));

            using (StringReader sr = new StringReader(input))
            {
                TWcf myObject = (TWcf)ser.Deserialize(sr);
                return myObject;
            }
        }
        
        /// <summary>
        /// The transaction service finishes with the source before it is copied into envelope type
        /// T and serialised.
        /// </summary>
        public string SerializeOutput<T>(IMetaClass source) where T : IMetaClass, new()
        {
			{
				WSTransactionContext tx = WSTransactionContext.GetTransactionContextInternal();
				tx.TransactionService.Done(source);
			}

            T rootEnvelope = WsServiceBase.CopyTreeEnvelopeOut<T>(source);

            string output = Serialize(rootEnvelope);
            return output;
        }

        /// <summary>
        /// Serialises by the runtime type of source, as UTF-8 without a byte-order mark or an XML
        /// declaration, so callers can place other text ahead of it. A null source throws at
        /// GetType.
        /// </summary>
        public string Serialize(object source)
        {
            XmlSerializer ser = new XmlSerializer(source.GetType());

            using (MemoryStream m = new MemoryStream())
            {
                XmlWriterSettings useXmlWriterSettings = new XmlWriterSettings();
                useXmlWriterSettings.Encoding = new UTF8Encoding(false);
                useXmlWriterSettings.OmitXmlDeclaration = true;

                // The writer is disposed before ToArray, so all of its buffered output is in the
                // stream.
                using (XmlWriter writer = XmlWriter.Create(m, useXmlWriterSettings))
                {
                    ser.Serialize(writer, source);
                }

                string output = Encoding.UTF8.GetString(m.ToArray());
                return output;
            }
        }

        public virtual string LogException(Exception ex)
        {
            return ex.ToString();
        }

        /// <summary>
        /// Copies in 32 KB chunks until Read returns zero; it neither closes nor rewinds either
        /// stream.
        /// </summary>
        public static void CopyStream(Stream input, Stream output)
        {
            byte[] buffer = new byte[32768];
            while (true)
            {
                int read = input.Read(buffer, 0, buffer.Length);
                if (read <= 0)
                    return;
                output.Write(buffer, 0, read);
            }
        }

        #region XSD Helpers
        /// <summary>
        /// Wraps any read or parse failure in a FileLoadException that names the file.
        /// </summary>
        private XmlSchema LoadXmlSchemaFromFile(string schemaFile)
        {
            try
            {
                using (XmlReader reader = XmlReader.Create(schemaFile))
                {
                    return XmlSchema.Read(reader, null);
                }
            }
            catch (Exception ex)
            {
                throw new FileLoadException(string.Format("Unable to load xml schema from '{0}'. " +
                    "See inner exception for details", schemaFile), ex);
            }
        }

        /// <summary>
        /// Resolves the path against the parent of the folder holding this assembly: with the
        /// assembly in app/bin, x.xsd maps to app/x.xsd. Each path is loaded once and cached. The
        /// lock is re-entrant, so Validate can call this while it already holds _sync.
        /// </summary>
        protected XmlSchemaSet AddXmlSchema(string schemaFileRelativePath)
        {
            XmlSchemaSet schemaSet;

            lock (_sync)
            {
                if (!_schemaFiles.TryGetValue(schemaFileRelativePath, out schemaSet))
                {
                    schemaSet = new XmlSchemaSet();
                    UriBuilder uri = new UriBuilder(typeof(WSTransactionEnvelope).Assembly.CodeBase);
                    string binDirectory = Directory.GetParent(Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path))).FullName;
                    string schemaFile = Path.Combine(binDirectory, schemaFileRelativePath);
                    schemaSet.Add(LoadXmlSchemaFromFile(schemaFile));
                    _schemaFiles.Add(schemaFileRelativePath, schemaSet);
                }
            }

            return schemaSet;
        }

        /// <summary>
        /// Validates XML input, throws exception containing
        /// information if xml is not valid.
        /// </summary>
        /// <param name="message">xml source to validate</param>
        /// <param name="schemaFileRelativePath">path of schema file, relative to the parent of the assembly's directory</param>
        /// <exception cref="XmlSchemaValidationException">validation failed for given xml</exception>
        public void Validate(XmlReader message, string schemaFileRelativePath)
        {
            // DTDs are prohibited and there is no resolver, so the document cannot load external
            // resources. Warnings are reported as well, and the handler throws on every event, so
            // a warning fails validation just as an error does.
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.ValidationType = ValidationType.Schema;
            settings.ValidationFlags |= XmlSchemaValidationFlags.ReportValidationWarnings;
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            settings.ValidationEventHandler += new ValidationEventHandler(WSTransactionEnvelope_ValidationEventHandler);

            XmlSchemaSet schemaSet;
            lock (_sync)
            {
                if (!_schemaFiles.TryGetValue(schemaFileRelativePath, out schemaSet))
                {
                    schemaSet = AddXmlSchema(schemaFileRelativePath);
                }

                settings.Schemas = schemaSet;
            }

            // Disposes the caller's reader as well. It reads until the end element at the starting
            // depth or the end of input, so validation covers the element the reader starts on.
            // The first event stops it with an exception.
            using (message)
            using (XmlReader vr = XmlReader.Create(message, settings))
            {
                int startdepth = vr.Depth;
                while (vr.Read() && (vr.Depth != startdepth || XmlNodeType.EndElement != vr.NodeType)) ;
            }
        }

        /// <summary>
        /// Turns every validation event, warnings included, into a thrown exception.
        /// </summary>
        private void WSTransactionEnvelope_ValidationEventHandler(object sender, ValidationEventArgs e)
        {
            throw e.Exception;
        }
        #endregion

        /// <summary>
        /// Only marks success; the real commit happens in Dispose.
        /// </summary>
        public void Commit()
        {
            _success = true;
        }

        public void Dispose()
        {
            if (!_isDisposed)
            {
                // A commit failure is logged and leads to a rollback instead of escaping from
                // Dispose.
                WSTransactionContext tx = WSTransactionContext.GetTransactionContextInternal();

                try
                {
                    if (_success)
                    {
                        tx.TransactionService.Commit();
                        if (_transactionScope != null)
                        {
                            _transactionScope.Complete();
                        }
                    }
                }
                catch (Exception ex)
                {
                    _success = false;
                    this.LogException(ex);
                }

                // The scope is disposed between the commit and rollback steps whatever the
                // outcome.
                if (_transactionScope != null)
                {
                    _transactionScope.Dispose();
                    _transactionScope = null;
                }

                try
                {
                    if (!_success)
                    {
                        tx.TransactionService.Rollback();
                    }
                }
                catch (Exception ex)
                {
                    _success = false;
                    this.LogException(ex);
                }

                // Runs only once, because the flag set below makes later Dispose calls do nothing.
                _serviceOperationStopwatch.Dispose();
                CorrelationManager.StopLogicalOperation();
                _isDisposed = true;
            }
        }
    }
}
