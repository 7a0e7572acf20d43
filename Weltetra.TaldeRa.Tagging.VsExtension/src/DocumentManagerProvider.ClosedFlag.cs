namespace Weltetra.TaldeRa.Tagging.VsExtension
{
    public partial class DocumentManagerProvider
    {
        /// <summary>
        /// Marker type, never implemented: its <see cref="System.Type"/> is the key of the dummy
        /// property that marks a closed <see cref="Microsoft.VisualStudio.Text.ITextBuffer"/>.
        /// </summary>
        private interface ITextBufferClosedFlag
        {
        }
    }
}
