/*
 * Anonymizes the code author of an author tag and is exported as an ITagTransformer, so the
 * transformer manager can find it by its TagType.
 */
using ITMaintenance.Driver.InformationTags;
using System;

using System.ComponentModel.Composition;

using Weltetra.TaldeRa.Core.Itm;
using Weltetra.TaldeRa.Core.Anonymization;


namespace Weltetra.TaldeRa.Core.Itm
{
    [Export(typeof(ITagTransformer))]
    public class AuthorASTElementInformationTagTransformer : ITagTransformer
    {
        public Type TagType
        {
            get { return typeof(AuthorASTElementInformationTag); }
        }


        public void TransformTag(AbstractInformationTag tag, EntityConnectionWrapper anonymizationConnection = null)
        {
            if (null == tag)
            {
                throw new ArgumentNullException("tag");
            }

            // Without an anonymization connection the tag is left unchanged. With one, the cast
            // below throws InvalidCastException for a tag of another type.
            if (anonymizationConnection != null)
            {
                var informationTag = (AuthorASTElementInformationTag)tag;

                var codeAuthor = Anonymize.TryGetUser(informationTag.CodeAuthor, anonymizationConnection.EntityConnection);
                // A null lookup result leaves the original author in place.
                if (codeAuthor != null)
                {
                    informationTag.CodeAuthor = codeAuthor;
                }
            }
        }
    }
}
