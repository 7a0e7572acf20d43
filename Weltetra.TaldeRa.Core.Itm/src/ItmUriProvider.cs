namespace Weltetra.TaldeRa.Core.Itm
{
    /// <summary>
    /// Provides ITM elements URIs.
    /// </summary>
    public static class ItmUriProvider
    {
        /// <summary>
        /// AstRcs namespace.
        /// </summary>
        public static readonly string BaseAstUri = "http://www.weltetra.com/AstRcs/";

        /// <summary>
        /// Gets uri for codeEntityVersion artifacts from AstRcs namespace.
        /// </summary>
        /// <returns></returns>
        public static string GetUriForAstRcsCodeEntityVersion(int versionId)
        {
            return string.Format("{0}CodeEntityVersion/{1}", BaseAstUri, versionId.ToString());
        }

        /// <summary>
        /// Gets uri for FileVersion artifacts from AstRcs namespace.
        /// </summary>
        /// <returns></returns>
        public static string GetUriForAstRcsFileVersion(int versionId)
        {
            return string.Format("{0}FileVersion/{1}", BaseAstUri, versionId.ToString());
        }
    }
}
