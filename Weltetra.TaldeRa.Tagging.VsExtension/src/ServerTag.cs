using System;
using System.Collections.Generic;
using System.Linq;
using ITMaintenance.Driver.InformationTags;
using Microsoft.VisualStudio.Text.Formatting;
using Microsoft.VisualStudio.Text;
using System.Windows;
using Weltetra.TaldeRa.Core.Itm;
using Weltetra.TaldeRa.Core.Wpf;
using System.ComponentModel.Composition.Hosting;
using System.Reflection;
using System.ComponentModel.Composition;

namespace Weltetra.TaldeRa.Tagging.VsExtension
{
    /// <summary>
    /// Represents basic server tag class with <see cref="ASTElementInformationTag"/>.
    /// Each different tag type should derive on this class (<see cref="ASTElementInformationTag"/> should be saved in for example more concrete <see cref="ASTElementInformationTag"/> instance).
    /// </summary>
    public abstract class ServerTag
    {
        #region Public properties

        /// <summary>
        /// Gets ASTElementInformationTag.
        /// </summary>
        public ASTElementInformationTag Tag { get; private set; }

        #region TypeDisplayName

        /// <summary>
        /// Gets a user displayable type of tag.
        /// </summary>
        public abstract string TypeDisplayName { get; }

        #endregion

        /// <summary>
        /// Gets tag span.
        /// </summary>
        public Span Span { get; private set; }

        #endregion

        /// <summary>
        /// Initializes a new instance of ServerTag.
        /// </summary>
        /// <param name="tag">Associated server-side tag.</param>
        /// <param name="span">Tagged span in local code.</param>
        public ServerTag(ASTElementInformationTag tag, Span span)
        {
            // Only the tag is checked because Span is a value type.
            if (null == tag) { throw new ArgumentNullException("tag"); }

            Tag = tag;
            Span = span;
        }
    }

    /// <summary>
    /// Represents a factory for server tags.
    /// </summary>
    public class ServerTagFactory
    {
        #region Singleton instance

        /// <summary>
        /// Creating a lazy single instance of ServerTagFactory.
        /// </summary>
        private static readonly Lazy<ServerTagFactory> mInstance = new Lazy<ServerTagFactory>(() => new ServerTagFactory());

        /// <summary>
        /// Gets a singleton instance of ServerTagFactory.
        /// </summary>
        public static ServerTagFactory Instance { get { return mInstance.Value; } }

        #endregion

        #region Private fields

        /// <summary>
        /// Contains available providers of server tags.
        /// </summary>
        private Dictionary<Type, IServerTagProvider> mProvidersByDriverTagType;

        #endregion

        /// <summary>
        /// Initializes a new instance of ServerTagFactory.
        /// </summary>
        private ServerTagFactory()
        {
            // Only exports in this assembly are discovered. A provider declared in another
            // assembly is never found, and its tags become DefaultServerTag.
            using (AssemblyCatalog catalog = new AssemblyCatalog(Assembly.GetExecutingAssembly()))
            using (var container = new CompositionContainer(catalog))
            {
                // Two providers with the same TagType make ToDictionary throw. Because this runs
                // inside the Lazy factory, the exception is cached and every access to Instance
                // rethrows it.
                mProvidersByDriverTagType = container.GetExportedValues<IServerTagProvider>().ToDictionary(provider => provider.TagType);
            }
        }

        /// <summary>
        /// Create <see cref="ServerTag"/> using given parameters. If there is no suitable provider registered, default server tag is returned.
        /// </summary>
        /// <param name="tag">Server-side tag to create <see cref="ServerTag"/> for.</param>
        /// <param name="span">Span of <paramref name="tag"/> in local code.</param>
        /// <returns><see cref="ServerTag"/> derivate.</returns>
        public ServerTag CreateServerTag(ASTElementInformationTag tag, Microsoft.VisualStudio.Text.Span span)
        {
            if (null == tag) { throw new ArgumentNullException("tag"); }
            IServerTagProvider provider;
            // The lookup uses the exact runtime type, so providers for base tag types do not match
            // derived tags.
            if (mProvidersByDriverTagType.TryGetValue(tag.GetType(), out provider))
            {
                return provider.CreateServerTag(tag, span);
            }
            else
            {
                // Any tag type without a provider still yields a ServerTag, so the list of loaded
                // tags never skips a tag.
                return new DefaultServerTag(tag, span);
            }
        }
    }
}
