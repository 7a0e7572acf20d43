using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using ITMaintenance.Driver.InformationTags;
using System.Windows.Data;
using Weltetra.TaldeRa.Tagging.Core.VisualStudio;
using Weltetra.TaldeRa.AstRcs.Svc.Interfaces;
using ITMaintenance.Driver.Anchoring.Selectors;
using Weltetra.TaldeRa.Core.Itm;
using Weltetra.TaldeRa.Core;
using Weltetra.TaldeRa.Core.Wpf;

namespace Weltetra.TaldeRa.Tagging.VsExtension
{
    /// <summary>
    /// Manages server-side tags for document.
    /// </summary>
    public class DocumentServerTagsManager : WpfViewModel
    {
        #region Events

        /// <summary>
        /// An event invoked when <see cref="ServerTags"/> have been loaded. Is not invoked when loading fails.
        /// </summary>
        public event Action ServerTagsLoaded;

        #endregion

        #region Public properties

        /// <summary>
        /// <see cref="DocumentManager"/> that manages this instance.
        /// </summary>
        public DocumentManager DocumentManager { get; private set; }

        /// <summary>
        /// List of all loaded server tags.
        /// </summary>
        public ReadOnlyCollection<ServerTag> ServerTags { get; private set; }

        #endregion

        #region ServerTagsCollectionView

        /// <summary>
        /// Gets view on all loaded server tags represented by ServerTags (<see cref="CollectionView"/>).
        /// </summary>
        public ICollectionView ServerTagsCollectionView { get; private set; }

        #endregion

        /// <summary>
        /// Initializes new instance of DocumentServerTagsManager.
        /// </summary>
        /// <param name="documentManager"><see cref="DocumentManager"/> that manages this instance.</param>
        public DocumentServerTagsManager(DocumentManager documentManager)
        {
            DocumentManager = documentManager;
            // This call returns at its first await, so the constructor finishes while ServerTags
            // and ServerTagsCollectionView are still null. Wait for ServerTagsLoaded or the
            // property change notifications before reading them.
            InitServerTagsAsync();
        }

        #region InitServerTagsAsync

        private async void InitServerTagsAsync()
        {
            // This runs before Task.Run and outside the try, so a document missing from
            // OpenDocuments throws KeyNotFoundException instead of logging and returning an empty
            // list.
            var documentRcsInfo = DocumentAstRcsFactory.Instance.OpenDocuments[DocumentManager.Document.FilePath];

            List<ServerTag> serverTags = await Task.Run(() =>
            {
                try
                {
                    // fetch code entity versions
                    List<CodeEntityVersionDto> codeEntityVersions = GetCodeEntityVersions(documentRcsInfo);

                    // match code entity versions to their URIs to be able to ask for their tags
                    var codeEntityVersionsByUri = codeEntityVersions.ToDictionary(cev => ItmUriProvider.GetUriForAstRcsCodeEntityVersion(cev.Id));

                    // fetch tags
                    List<AbstractInformationTag> serverTagsFromService = WcfClientManager.Instance.CreateTagServiceClient().GetInformationTags(codeEntityVersionsByUri.Keys, false, null, AnonymizationManager.Instance.TryCreateAnonymizationConnection());

                    // convert tags to WPF
                    IEnumerable<ASTElementInformationTag> astTags = serverTagsFromService.OfType<ASTElementInformationTag>().Where(tag => !(tag is UserInformationTag));
                    // The projection is deferred. The URI lookup throws KeyNotFoundException when
                    // a tag targets an element that was not fetched, and the catch only handles it
                    // because ToList below runs inside the try.
                    var astTagCodeEntityVersionsPairs = astTags.Select(tag => new
                    {
                        tag,
                        codeEntityVersion = codeEntityVersionsByUri[tag.TargetElement]
                    });

                    // ToList forces span computation inside the try and on the worker thread, so
                    // GetTagSpan reads the text buffer's current snapshot from that thread.
                    return astTagCodeEntityVersionsPairs.Select(e => ServerTagFactory.Instance.CreateServerTag(e.tag, GetTagSpan(e.tag, e.codeEntityVersion))).ToList();
                }
                catch (Exception ex)
                {
                    TagLogger.Execute(logger => logger.DisplayAndWriteError(string.Format("Could not load server tags for document '{0}'.", DocumentManager.Document.FilePath), ex));
                    // After a failure the rest of the method still runs, so ServerTags becomes
                    // empty and ServerTagsLoaded is raised.
                    return new List<ServerTag>();
                }
            });

            // This code runs after the await on the captured context, so properties are assigned
            // there rather than on the worker thread.
            ServerTags = new ReadOnlyCollection<ServerTag>(serverTags);

            ServerTagsCollectionView = new CollectionViewSource { Source = ServerTags }.View;

            // Handlers run before the property change notifications, but they already see the new
            // ServerTags.
            EventHelper.RaiseEvent(ServerTagsLoaded);
            RaisePropertyChanged(() => ServerTags);
            RaisePropertyChanged(() => ServerTagsCollectionView);
        }

        private List<CodeEntityVersionDto> GetCodeEntityVersions(DocumentRcsInfo documentRcsInfo)
        {
            return WcfClientManager.Instance.CreateAstRcsServiceClient()
                .LoadAllPages(
                    (client, pageIndex) => client.SearchCodeEntities(new SearchCodeEntitiesRequest { FileVersionId = documentRcsInfo.FileVersionAstRcsId, PageIndex = pageIndex }),
                    response => response.CodeEntityVersions
                );
        }

        #endregion

        /// <summary>
        /// Gets <see cref="Microsoft.VisualStudio.Text.Span"/> of <paramref name="serverTag"/> in local code.
        /// </summary>
        /// <param name="serverTag"><see cref="ASTElementInformationTag"/> that is attached to <paramref name="codeEntityVersion"/>.</param>
        /// <param name="codeEntityVersion"><see cref="CodeEntityVersionDto"/> that is the target element of <paramref name="serverTag"/>.</param>
        /// <returns>Span that corresponds to location of <paramref name="serverTag"/> in local code.</returns>
        private Microsoft.VisualStudio.Text.Span GetTagSpan(ASTElementInformationTag serverTag, CodeEntityVersionDto codeEntityVersion)
        {
            if (serverTag.Selector is TextualContextSelector)
            {
                var selector = (TextualContextSelector)serverTag.Selector;
                // Selector indexes are relative to the entity start, and EndIndex is exclusive.
                // For example, entity StartIndex 100 with selector 5..12 gives Span(105, 7).
                return new Microsoft.VisualStudio.Text.Span(codeEntityVersion.StartIndex + selector.StartIndex, selector.EndIndex - selector.StartIndex);
            }
            else
            {
                if (serverTag.Selector is LineSelector)
                {
                    var selector = (LineSelector)serverTag.Selector;
                    int spanStart = DocumentManager.TextBuffer.CurrentSnapshot.GetLineFromLineNumber(codeEntityVersion.StartRow + selector.StartIndex).Start;
                    int spanEnd = DocumentManager.TextBuffer.CurrentSnapshot.GetLineFromLineNumber(codeEntityVersion.StartRow + selector.EndIndex - 1).End;
                    // End excludes the line break, so the break after the last line is not part of
                    // the span.
                    return new Microsoft.VisualStudio.Text.Span(spanStart, spanEnd - spanStart);
                }
                else
                {
                    // Without a selector the entity's EndIndex is inclusive, hence the +1. For
                    // example, 100..149 gives Span(100, 50).
                    return new Microsoft.VisualStudio.Text.Span(codeEntityVersion.StartIndex, codeEntityVersion.EndIndex - codeEntityVersion.StartIndex + 1);
                }
            }

        }
    }
}
