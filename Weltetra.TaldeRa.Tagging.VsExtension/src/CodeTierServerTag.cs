using Weltetra.TaldeRa.Core.Itm;
using ITMaintenance.Driver.InformationTags;
using Microsoft.VisualStudio.Text;
using System;
using System.ComponentModel.Composition;

namespace Weltetra.TaldeRa.Tagging.VsExtension
{
    /// <summary>
    /// Represents a server tag used for displaying code tier.
    /// </summary>
    public class CodeTierServerTag : ServerTag
    {
        /// <summary>
        /// Gets a user displayable type of tag.
        /// </summary>
        public override string TypeDisplayName
        {
            get { return "Code tier"; }
        }

        /// <summary>
        /// Initializes a new instance of CodeTierServerTag.
        /// </summary>
        /// <param name="tag">Associated server-side tag.</param>
        /// <param name="span">Tagged span in local code.</param>
        public CodeTierServerTag(CodeTierTag tag, Span span)
            : base(tag, span)
        {

        }
    }

    /// <summary>
    /// Represents a factory for code tier server tags.
    /// </summary>
    [Export(typeof(IServerTagProvider))]
    public class CodeTierServerTagProvider : IServerTagProvider
    {
        /// <summary>
        /// Gets a type of <see cref="ASTElementInformationTag"/> handled by this provider.
        /// </summary>
        public Type TagType
        {
            get
            {
                // The factory looks providers up by an exact match on tag.GetType(), so a tag of a
                // type derived from CodeTierTag is not routed here and gets a DefaultServerTag
                // instead.
                return typeof(CodeTierTag);
            }
        }

        /// <summary>
        /// Create <see cref="ServerTag"/> using given parameters. 
        /// </summary>
        /// <param name="tag">Server-side tag to create <see cref="ServerTag"/> for.</param>
        /// <param name="span">Span of <paramref name="tag"/> in local code.</param>
        /// <returns><see cref="ServerTag"/> derivate.</returns>
        public ServerTag CreateServerTag(ASTElementInformationTag tag, Microsoft.VisualStudio.Text.Span span)
        {
            if (null == tag) { throw new ArgumentNullException("tag"); }
            // The cast throws InvalidCastException for any tag that is not a CodeTierTag.
            // ServerTagFactory only calls this with tags whose runtime type equals TagType.
            return new CodeTierServerTag((CodeTierTag)tag, span);
        }
    }
}
