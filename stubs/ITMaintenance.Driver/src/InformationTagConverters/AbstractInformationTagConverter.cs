// Stand-in for ITMaintenance.Driver (client library of the information-tag service), written from its callers in Weltetra.TaldeRa.Core.Itm/015; not the original library.
using System;
using ITMaintenance.Driver.InformationTags;
using ITMaintenance.Driver.ITMServiceReference;

namespace ITMaintenance.Driver.InformationTagConverters
{
    /// <summary>
    /// Converts one kind of tag between its client-side class and the service's <see cref="InformationTag"/>.
    /// Derived converters create their own tag class and add their fields to the body, then call the base
    /// initialization for the common fields.
    /// </summary>
    public abstract class AbstractInformationTagConverter
    {
        /// <summary>
        /// Converts a client-side tag to its service-side form.
        /// </summary>
        public InformationTag ToServerSideInformationTag(AbstractInformationTag clientInformationTag)
        {
            if (clientInformationTag == null)
            {
                throw new ArgumentNullException("clientInformationTag");
            }

            var serverInformationTag = CreateServerSideInformationTag(clientInformationTag);
            InitializeServerSideInformationTag(serverInformationTag, clientInformationTag);
            return serverInformationTag;
        }

        /// <summary>
        /// Converts a service-side tag to its client-side class.
        /// </summary>
        public AbstractInformationTag ToClientSideInformationTag(InformationTag serverInformationTag)
        {
            if (serverInformationTag == null)
            {
                throw new ArgumentNullException("serverInformationTag");
            }

            var clientInformationTag = CreateClientSideInformationTag(serverInformationTag);
            InitializeClientSideInformationTag(serverInformationTag, clientInformationTag);
            return clientInformationTag;
        }

        /// <summary>
        /// Creates the empty service-side tag that <see cref="InitializeServerSideInformationTag"/> fills.
        /// </summary>
        protected virtual InformationTag CreateServerSideInformationTag(AbstractInformationTag clientInformationTag)
        {
            return new InformationTag();
        }

        /// <summary>
        /// Creates the empty client-side tag that <see cref="InitializeClientSideInformationTag"/> fills.
        /// </summary>
        protected abstract AbstractInformationTag CreateClientSideInformationTag(InformationTag serverInformationTag);

        /// <summary>
        /// Writes the common tag fields (URI, type, generation time, target) to the service-side tag.
        /// </summary>
        protected virtual void InitializeServerSideInformationTag(InformationTag serverInformationTag, AbstractInformationTag clientInformationTag)
        {
            serverInformationTag.Uri = NamespaceResolver.ResolveNamespace(clientInformationTag.Uri);
            serverInformationTag.Type = NamespaceResolver.ResolveNamespace(clientInformationTag.Type);
            serverInformationTag.Generated = clientInformationTag.Generated;
            if (clientInformationTag.TargetElement != null)
            {
                if (serverInformationTag.HasTarget == null)
                {
                    serverInformationTag.HasTarget = new Target();
                }

                serverInformationTag.HasTarget.Source = NamespaceResolver.ResolveNamespace(clientInformationTag.TargetElement);
            }
        }

        /// <summary>
        /// Reads the common tag fields (URI, type, generation time, target) from the service-side tag.
        /// </summary>
        protected virtual void InitializeClientSideInformationTag(InformationTag serverInformationTag, AbstractInformationTag clientInformationTag)
        {
            clientInformationTag.Uri = serverInformationTag.Uri;
            clientInformationTag.Type = NamespaceResolver.ApplyNamespace(serverInformationTag.Type);
            clientInformationTag.Generated = serverInformationTag.Generated;
            clientInformationTag.TargetElement = serverInformationTag.HasTarget == null ? null : serverInformationTag.HasTarget.Source;
        }
    }
}
