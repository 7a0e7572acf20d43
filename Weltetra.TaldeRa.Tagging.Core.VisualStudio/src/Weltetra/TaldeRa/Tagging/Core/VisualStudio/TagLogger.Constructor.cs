using EnvDTE80;

namespace Weltetra.TaldeRa.Tagging.Core.VisualStudio
{
    public partial class TagLogger
    {
        #region Constructor

        /// <summary>
        /// Writes to an output window pane named after the extension, so the pane that error
        /// messages point to is the one logged to.
        /// </summary>
        private TagLogger(DTE2 dte)
            : base(dte, mExtensionName)
        {
        }

        #endregion
    }
}
