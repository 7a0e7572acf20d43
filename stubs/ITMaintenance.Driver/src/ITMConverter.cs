// Stand-in for ITMaintenance.Driver (client library of the information-tag service), written from its callers in Weltetra.TaldeRa.Core.Itm/015; not the original library.
using System;
using System.Collections.Generic;
using ITMaintenance.Driver.InformationTagConverters;
using ITMaintenance.Driver.InformationTags;
using ITMaintenance.Driver.ITMServiceReference;

namespace ITMaintenance.Driver
{
    /// <summary>
    /// Translates tags between their client-side classes and the service's <see cref="InformationTag"/>.
    /// The tag's type URI selects the converter; a type with no registered converter is handled as a
    /// plain <see cref="ASTElementInformationTag"/> that keeps its type URI.
    /// </summary>
    public class ITMConverter
    {
        private readonly Dictionary<string, AbstractInformationTagConverter> mConverters = new Dictionary<string, AbstractInformationTagConverter>();

        private readonly AbstractInformationTagConverter mDefaultConverter = new ASTElementInformationTagConverter();

        /// <summary>
        /// Registers <paramref name="converter"/> for tags of type <paramref name="typeUri"/> (full or prefixed).
        /// </summary>
        public void SetConverter(string typeUri, AbstractInformationTagConverter converter)
        {
            if (typeUri == null)
            {
                throw new ArgumentNullException("typeUri");
            }

            if (converter == null)
            {
                throw new ArgumentNullException("converter");
            }

            mConverters[NamespaceResolver.ResolveNamespace(typeUri)] = converter;
        }

        /// <summary>
        /// Converts a client-side tag to the form the service stores.
        /// </summary>
        public InformationTag ToServerSideInformationTag(AbstractInformationTag informationTag)
        {
            if (informationTag == null)
            {
                throw new ArgumentNullException("informationTag");
            }

            return GetConverter(informationTag.Type).ToServerSideInformationTag(informationTag);
        }

        /// <summary>
        /// Converts a tag received from the service to its client-side class; null stays null.
        /// </summary>
        public AbstractInformationTag ToClientSideInformationTag(InformationTag informationTag)
        {
            if (informationTag == null)
            {
                return null;
            }

            return GetConverter(informationTag.Type).ToClientSideInformationTag(informationTag);
        }

        private AbstractInformationTagConverter GetConverter(string typeUri)
        {
            AbstractInformationTagConverter converter;
            if (typeUri != null && mConverters.TryGetValue(NamespaceResolver.ResolveNamespace(typeUri), out converter))
            {
                return converter;
            }

            return mDefaultConverter;
        }
    }
}
