/*
 * Converts an author tag between its client-side form and the service's information tag, whose
 * body carries the code author and commit count as data attributes. When reading, the body URI
 * goes through ApplyNamespace and the first value of each attribute is unboxed into the client
 * tag. When writing, a missing body is created with a URI from ResolveNamespace, and the two
 * attributes are replaced with the client's values. Both directions check the client tag's runtime
 * type first and call the base converter only after their own fields are set, so a throw earlier
 * leaves the base step unrun.
 */
using System;
using System.Collections.Generic;
using ITMaintenance.Driver;
using ITMaintenance.Driver.InformationTags;
using ITMaintenance.Driver.ITMServiceReference;
using ITMaintenance.Driver.InformationTagConverters;
using Weltetra.TaldeRa.Core.Itm;
using ITMaintenance.Driver.DataTypes;
using ITMServiceReference = ITMaintenance.Driver.ITMServiceReference;
using StructuredData = ITMaintenance.Driver.DataTypes.StructuredData;

namespace Weltetra.TaldeRa.Core.Itm
{
    /// <summary>
    /// Information tag converter for 
    /// <see cref="AuthorASTElementInformationTag"/>
    /// </summary>
    public class AuthorASTElementInformationTagConverter :
        ASTElementInformationTagConverter
    {
        /// <summary>
        /// Creates the client side information tag.
        /// </summary>
        /// <param name="serverInformationTag"></param>
        /// <returns></returns>
        protected override AbstractInformationTag CreateClientSideInformationTag(ITMServiceReference.InformationTag serverInformationTag)
        {
            return new AuthorASTElementInformationTag();
        }

        /// <summary>
        /// Initialize client side information tag.
        /// </summary>
        /// <param name="serverInformationTag"></param>
        /// <param name="clientInformationTag"></param>
        protected override void InitializeClientSideInformationTag(ITMServiceReference.InformationTag serverInformationTag, AbstractInformationTag clientInformationTag)
        {
            // A client tag of the wrong type is rejected before the casts below, which would
            // otherwise fail with InvalidCastException instead of this ArgumentException naming
            // the parameter.
            if (!(clientInformationTag is AuthorASTElementInformationTag))
            {
                throw new ArgumentException("The client information tag has not propper type.", "clientInformationTag");
            }
            // Without a body there is nothing to read the author from, so the else branch throws
            // rather than leaving the fields unset.
            if (serverInformationTag.HasBody != null)
            {
                var body = serverInformationTag.HasBody;
                var typedInformationTag = (AuthorASTElementInformationTag)clientInformationTag;
                typedInformationTag.BodyUri = NamespaceResolver.ApplyNamespace(body.Uri);
                // Only the first value of the attribute is taken. The string cast passes a stored
                // null through unchanged but throws InvalidCastException for a non-string value.
                typedInformationTag.CodeAuthor =
                    (string)StructuredData.FindInDataAttribute(body.Attributes, "http://taldera.dordelix.stuba.sk/ITM/core#CodeAuthorAttribute")[0];
                // Unboxing needs a boxed int exactly, so a value stored as long or double throws
                // InvalidCastException rather than being converted.
                typedInformationTag.CommitCount =
                    (int)StructuredData.FindInDataAttribute(body.Attributes, "http://taldera.dordelix.stuba.sk/ITM/core#CommitCountAttribute")[0];
            }
            else
            {
                throw new ArgumentException("The server information tag has not supported body.", "serverInformationTag");
            }

            base.InitializeClientSideInformationTag(serverInformationTag, clientInformationTag);
        }

        /// <summary>
        /// Initialize server side information tag.
        /// </summary>
        /// <param name="serverInformationTag"></param>
        /// <param name="clientInformationTag"></param>
        protected override void InitializeServerSideInformationTag(ITMServiceReference.InformationTag serverInformationTag, AbstractInformationTag clientInformationTag)
        {
            if (!(clientInformationTag is AuthorASTElementInformationTag))
            {
                throw new ArgumentException("The client information tag has not propper type.", "clientInformationTag");
            }

            Body body;
            // A body is built only when none exists. An existing body keeps its own Uri and Type,
            // and only its attributes are rewritten below.
            if (serverInformationTag.HasBody == null)
            {
                body = new Body();
                body.Uri = NamespaceResolver.ResolveNamespace(((AuthorASTElementInformationTag)clientInformationTag).BodyUri);
                body.Type = "http://taldera.dordelix.stuba.sk/ITM/core#AuthorASTElementInformationTagBody";
                body.Attributes = new List<DataAttribute>();
                serverInformationTag.HasBody = body;
            }
            body = serverInformationTag.HasBody;
            // Existing author and commit attributes are removed before the current values are
            // appended, so the reader finds only the current entries.
            body.Attributes.RemoveAll(attribute =>
                attribute.PropertyUri == "http://taldera.dordelix.stuba.sk/ITM/core#CodeAuthorAttribute" ||
                attribute.PropertyUri == "http://taldera.dordelix.stuba.sk/ITM/core#CommitCountAttribute");
            // Each value goes in as a one-item list, matching the reader's use of index 0. For
            // example, attributes [A, CodeAuthor, CommitCount] become [A, CodeAuthor',
            // CommitCount'], because the removal keeps A in place and the new entries are appended
            // at the end.
            body.Attributes.Add(new DataAttribute
            {
                PropertyUri = "http://taldera.dordelix.stuba.sk/ITM/core#CodeAuthorAttribute",
                Values = new List<object> { ((AuthorASTElementInformationTag)clientInformationTag).CodeAuthor },
            });
            body.Attributes.Add(new DataAttribute
            {
                PropertyUri = "http://taldera.dordelix.stuba.sk/ITM/core#CommitCountAttribute",
                Values = new List<object> { ((AuthorASTElementInformationTag)clientInformationTag).CommitCount },
            });

            base.InitializeServerSideInformationTag(serverInformationTag, clientInformationTag);
        }
    }
}
