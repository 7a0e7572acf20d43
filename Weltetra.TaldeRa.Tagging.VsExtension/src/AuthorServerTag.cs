using Weltetra.TaldeRa.Core.Itm;
using Weltetra.TaldeRa.Core.Wpf;
using ITMaintenance.Driver.InformationTags;
using Microsoft.VisualStudio.Text;
using System;
using System.ComponentModel.Composition;
using System.Linq;

namespace Weltetra.TaldeRa.Tagging.VsExtension
{
    /// <summary>
    /// Represents a server tag used for displaying authors.
    /// </summary>
    public class AuthorServerTag : ServerTag
    {
        /// <summary>
        /// Gets a user displayable type of tag.
        /// </summary>
        public override string TypeDisplayName
        {
            get { return "Author"; }
        }

        /// <summary>
        /// Initializes a new instance of AuthorServerTag.
        /// </summary>
        /// <param name="tag">Associated server-side tag.</param>
        /// <param name="span">Tagged span in local code.</param>
        public AuthorServerTag(AuthorASTElementInformationTag tag, Span span)
            : base(tag, span)
        {

        }
    }

    /// <summary>
    /// Represents a factory for author server tags.
    /// </summary>
    [Export(typeof(IServerTagProvider))]
    public class AuthorServerTagProvider : IServerTagProvider
    {
        /// <summary>
        /// Gets a type of <see cref="ASTElementInformationTag"/> handled by this provider.
        /// </summary>
        public Type TagType
        {
            get
            {
                return typeof(AuthorASTElementInformationTag);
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
            return new AuthorServerTag((AuthorASTElementInformationTag)tag, span);
        }
    }

    /// <summary>
    /// Represents a server tag used for displaying clusters.
    /// </summary>
    public class ClusterServerTag : ServerTag
    {
        /// <summary>
        /// Gets a user displayable type of tag.
        /// </summary>
        public override string TypeDisplayName
        {
            get { return "Cluster"; }
        }

        /// <summary>
        /// Initializes a new instance of ClusterServerTag.
        /// </summary>
        /// <param name="tag">Associated server-side tag.</param>
        /// <param name="span">Tagged span in local code.</param>
        public ClusterServerTag(ClusterInformationTag tag, Span span)
            : base(tag, span)
        {

        }
    }

    /// <summary>
    /// Represents a factory for cluster server tags.
    /// </summary>
    [Export(typeof(IServerTagProvider))]
    public class ClusterServerTagProvider : IServerTagProvider
    {
        /// <summary>
        /// Gets a type of <see cref="ASTElementInformationTag"/> handled by this provider.
        /// </summary>
        public Type TagType
        {
            get
            {
                return typeof(ClusterInformationTag);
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
            return new ClusterServerTag((ClusterInformationTag)tag, span);
        }
    }

    /// <summary>
    /// Represents a server tag used for displaying code smells.
    /// </summary>
    public class SmellServerTag : ServerTag
    {
        #region Public properties

        #region NavigateToExternalInfoCommand

        /// <summary>
        /// Gets command that navigates to <see cref="SmellInformationTag.ExternalInfo"/> address.
        /// </summary>
        public DelegateCommand NavigateToExternalInfoCommand { get; private set; }

        #endregion

        #endregion

        /// <summary>
        /// Gets a user displayable type of tag.
        /// </summary>
        public override string TypeDisplayName
        {
            get { return "Code Smell"; }
        }

        /// <summary>
        /// Initializes a new instance of SmellServerTag.
        /// </summary>
        /// <param name="tag">Associated server-side tag.</param>
        /// <param name="span">Tagged span in local code.</param>
        public SmellServerTag(SmellInformationTag tag, Microsoft.VisualStudio.Text.Span span)
            : base(tag, span)
        {
            // initialize NavigateToExternalInfoCommand
            NavigateToExternalInfoCommand = new DelegateCommand(delegate {
                try
                {
                    using (System.Diagnostics.Process.Start(tag.ExternalInfo)) { }
                }
                catch (Exception ex)
                {
                    System.Windows.MessageBox.Show("Cannot navigate to web page. Error:\n\n" + ex.ToString(),
                        "Cannot navigate", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                }
            });
        }
    }

    /// <summary>
    /// Represents a factory for smell server tags.
    /// </summary>
    [Export(typeof(IServerTagProvider))]
    public class SmellServerTagProvider : IServerTagProvider
    {
        /// <summary>
        /// Gets a type of <see cref="ASTElementInformationTag"/> handled by this provider.
        /// </summary>
        public Type TagType
        {
            get
            {
                return typeof(SmellInformationTag);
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
            return new SmellServerTag((SmellInformationTag)tag, span);
        }
    }

    /// <summary>
    /// Represents a server tag used for displaying web-copied code.
    /// </summary>
    public class WebCopyServerTag : ServerTag
    {
        #region Public properties

        #region NavigateToWebPageCommand

        /// <summary>
        /// Gets command that navigates to <see cref="WebToASTElementInformationTag.Webpage"/> address.
        /// </summary>
        public DelegateCommand NavigateToWebPageCommand { get; private set; }

        #endregion

        #endregion

        /// <summary>
        /// Gets a user displayable type of tag.
        /// </summary>
        public override string TypeDisplayName
        {
            get { return "Copy from the web"; }
        }

        /// <summary>
        /// Initializes a new instance of WebCopyServerTag.
        /// </summary>
        /// <param name="tag">Associated server-side tag.</param>
        /// <param name="span">Tagged span in local code.</param>
        public WebCopyServerTag(WebToASTElementInformationTag tag, Microsoft.VisualStudio.Text.Span span)
            : base(tag, span)
        {
            // initialize NavigateToWebPageCommand
            NavigateToWebPageCommand = new DelegateCommand(delegate {
                try
                {
                    using (System.Diagnostics.Process.Start(tag.Webpage)) { }
                }
                catch (Exception ex)
                {
                    System.Windows.MessageBox.Show("Cannot navigate to web page. Error:\n\n" + ex.ToString(),
                        "Cannot navigate", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                }
            });
        }
    }

    /// <summary>
    /// Represents a factory for copy from the web server tags.
    /// </summary>
    [Export(typeof(IServerTagProvider))]
    public class WebCopyServerTagProvider : IServerTagProvider
    {
        /// <summary>
        /// Gets a type of <see cref="ASTElementInformationTag"/> handled by this provider.
        /// </summary>
        public Type TagType
        {
            get
            {
                return typeof(WebToASTElementInformationTag);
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
            return new WebCopyServerTag((WebToASTElementInformationTag)tag, span);
        }
    }

    /// <summary>
    /// Represents a default server tag for tags that are not supported yet.
    /// </summary>
    public class DefaultServerTag : ServerTag
    {
        /// <summary>
        /// Gets a user displayable type of tag.
        /// </summary>
        public override string TypeDisplayName
        {
            get { return Tag.GetType().Name; }
        }

        /// <summary>
        /// Initializes a new instance of DefaultServerTag.
        /// </summary>
        /// <param name="tag">Associated server-side tag.</param>
        /// <param name="span">Tagged span in local code.</param>
        public DefaultServerTag(ASTElementInformationTag tag, Microsoft.VisualStudio.Text.Span span)
            : base(tag, span)
        {

        }
    }

    /// <summary>
    /// Represents a server tag used for displaying rankings.
    /// </summary>
    public class RankingServerTag : ServerTag
    {
        /// <summary>
        /// Gets a user displayable type of tag.
        /// </summary>
        public override string TypeDisplayName
        {
            get { return "Ranking"; }
        }

        /// <summary>
        /// Initializes a new instance of RankingServerTag.
        /// </summary>
        /// <param name="tag">Associated server-side tag.</param>
        /// <param name="span">Tagged span in local code.</param>
        public RankingServerTag(RankingASTElementInformationTag tag, Microsoft.VisualStudio.Text.Span span)
            : base(tag, span)
        {

        }
    }

    /// <summary>
    /// Represents a factory for ranking server tags.
    /// </summary>
    [Export(typeof(IServerTagProvider))]
    public class RankingServerTagProvider : IServerTagProvider
    {
        /// <summary>
        /// Gets a type of <see cref="ASTElementInformationTag"/> handled by this provider.
        /// </summary>
        public Type TagType
        {
            get
            {
                return typeof(RankingASTElementInformationTag);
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
            return new RankingServerTag((RankingASTElementInformationTag)tag, span);
        }
    }
}
