/*
 * Immutable holder of the AstRcs file version id behind an opened document copy, set once in the
 * constructor.
 */
using Weltetra.TaldeRa.AstRcs.Svc.Proxy;

namespace Weltetra.TaldeRa.Tagging.Core.VisualStudio
{
    public class DocumentRcsInfo
    {
        public int FileVersionAstRcsId { get; private set; }

        public DocumentRcsInfo(int fileVersionAstRcsId)
        {
            FileVersionAstRcsId = fileVersionAstRcsId;
        }
    }
}
