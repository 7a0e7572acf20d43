namespace Weltetra.TaldeRa.Tagging.Core.VisualStudio
{
    /// <summary>
    /// Selects which revision of a document's text is read.
    /// </summary>
    public enum DocumentVersion
    {
        /// <summary>
        /// Date as being displayed in VS.
        /// </summary>
        Workspace,
        /// <summary>
        /// The latest revision of the document in the local storage only, if it is part of any local workspace mapping.
        /// Differs from latest version on server, as changes made by current user are being locally stored.
        /// </summary>
        LatestImported,
    }
}
