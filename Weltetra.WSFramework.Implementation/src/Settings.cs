/*
 * Reads typed values from the appSettings section. Each getter treats a missing or empty entry as
 * unset and returns the default; otherwise it parses the text and lets parse errors propagate. The
 * nested static classes under Mailer.Smtp hold the SMTP settings as static readonly fields that
 * are filled once, when each class is initialized, so later configuration changes are not seen.
 * Each nested class initializes separately, so one class's failure does not stop the others from
 * loading.
 */
using System.Configuration;
using MailBee;
using MailBee.Proxy;
using MailBee.Security;
using MailBee.SmtpMail;
using System;
using System.Text;

namespace WelteTra.WSFramework {
    public static class Settings {
        #region Encoding

        /// <summary>
        /// When unset, this returns Global.DefaultEncoding; otherwise the name goes to
        /// Encoding.GetEncoding. For example, "utf-8" works, while an unknown name throws
        /// ArgumentException.
        /// </summary>
        public static Encoding GetEncoding(string key)
        {
            string stringValue = GetString( key, null );

            if( NoValue( stringValue ) )
                return Global.DefaultEncoding;
            else
                return Encoding.GetEncoding( stringValue );
        }

        #endregion

        #region String or numeric value

        /// <summary>
        /// Reads AppSettings directly and throws when the entry is missing or empty, naming the key
        /// in the message.
        /// </summary>
        public static string GetStringObligatory(string key)
        {
            string stringValue = ConfigurationManager.AppSettings[ key ];

            if( NoValue( stringValue ) )
                throw new InvalidOperationException( "Obligatory setting '" + key + "' not set." );

            return stringValue;
        }

        public static string GetString(string key, string defaultValue)
        {
            string stringValue = ConfigurationManager.AppSettings[ key ];

            if( NoValue( stringValue ) )
                return defaultValue;
            else
                return stringValue;
        }

        /// <summary>
        /// bool.Parse accepts "true" or "false" in any letter case; values such as "1" or "yes"
        /// throw FormatException instead of returning the default.
        /// </summary>
        public static bool GetBool(string key, bool defaultValue)
        {
            string stringValue = GetString( key, null );

            if( NoValue( stringValue ) )
                return defaultValue;
            else
                return bool.Parse( stringValue );
        }

        /// <summary>
        /// int.Parse throws FormatException for text such as "abc" and OverflowException for values
        /// beyond Int32, for example "3000000000".
        /// </summary>
        public static int GetInt(string key, int defaultValue)
        {
            string stringValue = GetString( key, null );

            if( NoValue( stringValue ) )
                return defaultValue;
            else
                return int.Parse( stringValue );
        }

        #endregion

        #region Enum and Flags

        /// <summary>
        /// The value is parsed by ParseEnum, which ignores letter case.
        /// </summary>
        public static T GetEnum<T>(string key, T defaultValue)
            where T : struct, IConvertible
        {
            string stringValue = GetString( key, null );

            if( NoValue( stringValue ) )
                return defaultValue;
            else
                return ParseEnum<T>( stringValue );
        }

        static T ParseEnum<T>(string stringValue) where T : struct, IConvertible
        {
            // Enum.Parse also accepts numeric strings, including numbers that match no named
            // member, and comma-separated names.
            return (T) Enum.Parse( typeof( T ), stringValue, true );
        }

        /// <summary>
        /// Same as GetEnum. Enum.Parse already ORs comma-separated names, so a value such as "A, B"
        /// combines both flags.
        /// </summary>
        public static T GetFlags<T>(string key, T defaultValue)
            where T : struct, IConvertible
        {
            return GetEnum( key, defaultValue );
        }

        #endregion

        #region Private Methods

        static bool NoValue(string stringValue)
        {
            // Only null and "" count as unset. Whitespace counts as a value, so " " reaches the
            // parsers, and bool.Parse and int.Parse throw on it.
            return string.IsNullOrEmpty( stringValue );
        }

        #endregion

        #region Mailer Settings

        public static class Mailer {
            #region SMTP Settings

            public static class Smtp {
                #region SMTP Proxy Settings

                /// <summary>
                /// A separate nested type with its own initializer, so reading these fields does
                /// not run Mailer.Smtp's initializer and works even when Mailer.Smtp.Server is
                /// unset.
                /// </summary>
                public static class Proxy {
                    public static readonly string AccountName = GetString( "Mailer.Smtp.Proxy.AccountName", "" );
                    public static readonly string Server = GetString( "Mailer.Smtp.Proxy.Server", "" );
                    public static readonly string Password = GetString( "Mailer.Smtp.Proxy.Password", "" );
                    public static readonly int Port = GetInt( "Mailer.Smtp.Proxy.Port", 1080 );
                    /// <summary>
                    /// default(ProxyProtocol) is the enum's zero value, which applies when the key
                    /// is unset.
                    /// </summary>
                    public static readonly ProxyProtocol Protocol = GetEnum( "Mailer.Smtp.Proxy.Protocol", default( ProxyProtocol ) );
                    public static readonly Encoding StringEncoding = GetEncoding( "Mailer.Smtp.Proxy.StringEncoding" );
                }

                #endregion

                #region SMTP ClientCertificate Settings

                public static class ClientCertificate {
                    public static readonly string FilePath = GetString( "Mailer.Smtp.ClientCertificate.FilePath", null );
                    public static readonly CertFileType FileType = GetEnum( "Mailer.Smtp.ClientCertificate.FileType", default( CertFileType ) );
                    public static readonly string Password = GetString( "Mailer.Smtp.ClientCertificate.Password", "" );
                }

                #endregion

                #region SMTP DSN Settings

                public static class Dsn {
                    public static readonly DsnNotifyCondition NotifyCondition = GetEnum( "Mailer.Smtp.Dsn.NotifyCondition", DsnNotifyCondition.NotSpecified );
                    public static readonly DsnReturnPortion ReturnPortion = GetEnum( "Mailer.Smtp.Dsn.ReturnPortion", DsnReturnPortion.NotSpecified );
                }

                #endregion

                #region SMTP Log Settings

                public static class Log {
                    public static readonly bool Enabled = GetBool( "Mailer.Smtp.Log.Enabled", false );
                    public static readonly bool DisableOnException = GetBool( "Mailer.Smtp.Log.DisableOnException", false );
                    public static readonly Encoding FileEncoding = GetEncoding( "Mailer.Smtp.Log.FileEncoding" );
                    public static readonly string FileName = GetString( "Mailer.Smtp.Log.FileName", "log.txt" );
                    public static readonly LogFormatOptions Format = GetFlags( "Mailer.Smtp.Log.Format", default( LogFormatOptions ) );
                    public static readonly bool HidePasswords = GetBool( "Mailer.Smtp.Log.HidePasswords", true );
                    public static readonly bool KeepLogFileOpen = GetBool( "Mailer.Smtp.Log.KeepLogFileOpen", false );
                    public static readonly bool LogDnsQueryBody = GetBool( "Mailer.Smtp.Log.LogDnsQueryBody", false );
                    public static readonly int MaxSize = GetInt( "Mailer.Smtp.Log.MaxSize", 0 );
                    public static readonly bool MemoryLog = GetBool( "Mailer.Smtp.Log.MemoryLog", false );
                    public static readonly string OldFileName = GetString( "Mailer.Smtp.Log.OldFileName", null );
                }

                #endregion

                public static readonly string AccountName = GetString( "Mailer.Smtp.AccountName", "" );
                public static readonly bool AllowRefusedRecipients = GetBool( "Mailer.Smtp.AllowRefusedRecipients", true );
                public static readonly AuthenticationMethods AuthMethods = GetFlags( "Mailer.Smtp.AuthMethods", AuthenticationMethods.None );
                public static readonly AuthenticationOptions AuthOptions = GetFlags( "Mailer.Smtp.AuthOptions", AuthenticationOptions.None );
                public static readonly string From = GetString( "Mailer.Smtp.From", "" );
                public static readonly string HelloDomain = GetString( "Mailer.Smtp.HelloDomain", null );
                public static readonly string Charset = GetString( "Mailer.Smtp.Charset", "utf-8" );
                public static readonly bool IgnoreLoginFailure = GetBool( "Mailer.Smtp.IgnoreLoginFailure", false );
                public static readonly int MaxConnectionCount = GetInt( "Mailer.Smtp.MaxConnectionCount", -1 );
                public static readonly int MaxSendPerSessionCount = GetInt( "Mailer.Smtp.MaxSendPerSessionCount", -1 );
                /// <summary>
                /// The only required SMTP setting. If it is unset, the initializer of Mailer.Smtp
                /// throws, so the first access to any of its fields fails with
                /// TypeInitializationException, and the class stays unusable in that AppDomain.
                /// </summary>
                public static readonly string Server = GetStringObligatory( "Mailer.Smtp.Server" );
                public static readonly string Password = GetString( "Mailer.Smtp.Password", "" );
                public static readonly int PauseInterval = GetInt( "Mailer.Smtp.PauseInterval", 0 );
                /// <summary>
                /// The default comes from Global.Pipelining, read when this class initializes, not
                /// from the configuration file.
                /// </summary>
                public static readonly bool Pipelining = GetBool( "Mailer.Smtp.Pipelining", Global.Pipelining );
                public static readonly int Port = GetInt( "Mailer.Smtp.Port", 25 );
                public static readonly ExtendedSmtpOptions SmtpOptions = GetFlags( "Mailer.Smtp.SmtpOptions", ExtendedSmtpOptions.None );
                public static readonly SslStartupMode SslMode = GetEnum( "Mailer.Smtp.SslMode", default( SslStartupMode ) );
                /// <summary>
                /// The key is Mailer.Smtp.SecurityProtocol, not a key named after the SslProtocol
                /// field.
                /// </summary>
                public static readonly SecurityProtocol SslProtocol = GetEnum( "Mailer.Smtp.SecurityProtocol", default( SecurityProtocol ) );
                /// <summary>
                /// The default comes from Global.DefaultTimeout, read when this class initializes.
                /// </summary>
                public static readonly int Timeout = GetInt( "Mailer.Smtp.Timeout", Global.DefaultTimeout );
                public static readonly CertificateValidationFlags CertificateAutoValidation = GetFlags( "Mailer.Smtp.CertificateAutoValidation", CertificateValidationFlags.None );
                public static readonly Smtp8bitDataConversion Conversion8BitTo7bit = GetFlags( "Mailer.Smtp.Conversion8BitTo7bit", default( Smtp8bitDataConversion ) );
                public static readonly int MaxThreadCount = GetInt( "Mailer.Smtp.MaxThreadCount", 1 );
                public static readonly Encoding RequestEncoding = GetEncoding( "Mailer.Smtp.RequestEncoding" );
                public static readonly Encoding ResponseEncoding = GetEncoding( "Mailer.Smtp.ResponseEncoding" );
                public static readonly bool StopJobsOnError = GetBool( "Mailer.Smtp.StopJobsOnError", false );
                public static readonly bool ThrowExceptions = GetBool( "Mailer.Smtp.ThrowExceptions", true );
            }

            #endregion
        }

        #endregion
    }
}
