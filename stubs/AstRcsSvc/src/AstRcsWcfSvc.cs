// Stand-in for the AST/RCS code-history server behind IAstRcsWcfSvc (Weltetra.TaldeRa.AstRcs.Svc.Interfaces); the real server exists
// nowhere. It serves the operations that Weltetra.TaldeRa.AstRcs.Svc.Proxy's callers use (Weltetra.TaldeRa.Tagging.Core.VisualStudio DocumentAstRcsFactory:
// GetFilesByTfsIdentifiers, GetFileContent; Weltetra.TaldeRa.Tagging.VsExtension DocumentServerTagsManager: SearchCodeEntities
// through LoadAllPages) plus GetChangeset, from a folder of changesets; every other operation
// answers with a fault saying it is not supported.
namespace AstRcsSvc
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.ServiceModel;

    using Weltetra.TaldeRa.AstRcs.Svc.Interfaces;

    /// <summary>
    /// Host it with <see cref="CreateHost"/>, or <c>new ServiceHost(new AstRcsWcfSvc(folder, pageSize), baseUri)</c>
    /// plus a BasicHttpBinding endpoint of IAstRcsWcfSvc at <see cref="EndpointName"/>.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple, IncludeExceptionDetailInFaults = true)]
    public class AstRcsWcfSvc : IAstRcsWcfSvc
    {
        public const string EndpointName = "AstRcsWcfSvc.svc";

        private readonly RcsFolder mFolder;
        private readonly int mDefaultPageSize;

        /// <param name="dataFolder">Folder of changeset folders, read once here.</param>
        /// <param name="defaultPageSize">Page size for a PagedRequest whose PageSize is 0 or less.</param>
        public AstRcsWcfSvc(string dataFolder, int defaultPageSize)
        {
            if (dataFolder == null) throw new ArgumentNullException("dataFolder");
            if (defaultPageSize < 1) throw new ArgumentOutOfRangeException("defaultPageSize");
            mFolder = new RcsFolder(dataFolder);
            mDefaultPageSize = defaultPageSize;
        }

        /// <summary>
        /// Creates a host serving <paramref name="dataFolder"/> at <paramref name="baseAddress"/> + <see cref="EndpointName"/>; the caller opens it.
        /// </summary>
        public static ServiceHost CreateHost(string dataFolder, Uri baseAddress, int defaultPageSize)
        {
            var host = new ServiceHost(new AstRcsWcfSvc(dataFolder, defaultPageSize), baseAddress);
            host.AddServiceEndpoint(typeof(IAstRcsWcfSvc), new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue }, EndpointName);
            return host;
        }

        /// <summary>
        /// Per identifier, the version of the file (by server item, ignoring case) that was current
        /// at changeset ChangesetIdInRcs, or the newest one when that is empty. Identifiers that
        /// match nothing add nothing. The folder stands for one server, so RcsServerUrl is not
        /// compared.
        /// </summary>
        public GetFilesByTfsIdentifiersResponse GetFilesByTfsIdentifiers(GetFilesByTfsIdentifiersRequest request)
        {
            var versions = new List<FileVersionDto>();
            foreach (var identifier in request.Identifiers ?? new List<FileTfsIdentifierDto>())
            {
                int changesetId = int.MaxValue;
                if (!string.IsNullOrEmpty(identifier.ChangesetIdInRcs) && !int.TryParse(identifier.ChangesetIdInRcs, out changesetId))
                    continue;
                var version = mFolder.FileVersions
                    .Where(v => v.BaseChangesetId <= changesetId && string.Equals(mFolder.GetServerItem(v), identifier.FullUrl, StringComparison.OrdinalIgnoreCase))
                    .OrderByDescending(v => v.BaseChangesetId)
                    .FirstOrDefault();
                if (version != null)
                    versions.Add(version);
            }
            return new GetFilesByTfsIdentifiersResponse { Versions = versions };
        }

        public GetFileContentResponse GetFileContent(GetFileContentRequest request)
        {
            var content = mFolder.TryReadContent(request.VersionId);
            if (content == null) throw new FaultException(string.Format("There is no file version with id {0}.", request.VersionId));
            return new GetFileContentResponse { Content = content };
        }

        /// <summary>
        /// Code entity versions matching every filter given (Name: exact, ignoring case), in file
        /// order, one page of them.
        /// </summary>
        public SearchCodeEntitiesResponse SearchCodeEntities(SearchCodeEntitiesRequest request)
        {
            var matches = mFolder.CodeEntityVersions.Where(v =>
                (request.FileVersionId == null || v.FileVersionId == request.FileVersionId) &&
                (request.ChangesetId == null || v.BaseChangesetId == request.ChangesetId) &&
                (request.EntityId == null || v.EntityId == request.EntityId) &&
                (request.EntityType == null || v.EntityType == request.EntityType) &&
                (string.IsNullOrEmpty(request.Name) || string.Equals(v.Declaration.Name, request.Name, StringComparison.OrdinalIgnoreCase)));
            var response = new SearchCodeEntitiesResponse();
            response.CodeEntityVersions = Page(request, matches.ToList(), response);
            return response;
        }

        public GetChangesetResponse GetChangeset(GetChangesetRequest request)
        {
            return new GetChangesetResponse { Changeset = mFolder.Changesets.FirstOrDefault(c => c.Id == request.ChangesetId) };
        }

        /// <summary>
        /// Cuts page PageIndex of PageSize items (the default size when PageSize is 0 or less) and
        /// sets the response's PageIndex and PageCount (0 when nothing matches).
        /// </summary>
        private List<T> Page<T>(PagedRequest request, List<T> items, PagedResponse response)
        {
            if (request.PageIndex < 0) throw new FaultException("PageIndex must not be negative.");
            var pageSize = request.PageSize > 0 ? request.PageSize : mDefaultPageSize;
            response.PageIndex = request.PageIndex;
            response.PageCount = (items.Count + pageSize - 1) / pageSize;
            return items.Skip(request.PageIndex * pageSize).Take(pageSize).ToList();
        }

        private static FaultException NotSupported([CallerMemberName] string operation = null)
        {
            return new FaultException(string.Format("{0} is not supported by this stand-in of the AstRcs service.", operation));
        }

        public GetCodeEntityResponse GetCodeEntity(GetCodeEntityRequest request) => throw NotSupported();
        public SearchFilesResponse SearchFiles(SearchFilesRequest request) => throw NotSupported();
        public GetFileResponse GetFile(GetFileRequest request) => throw NotSupported();
        public GetFilesByGitIdentifiersResponse GetFilesByGitIdentifiers(GetFilesByGitIdentifiersRequest request) => throw NotSupported();
        public GetChildCodeEntitiesResponse GetChildCodeEntities(GetChildCodeEntitiesRequest request) => throw NotSupported();
        public GetCodeEntityContentResponse GetCodeEntityContent(GetCodeEntityContentRequest request) => throw NotSupported();
        public SearchTypeCodeEntitiesLightResponse SearchTypeCodeEntitiesLight(SearchTypeCodeEntitiesLightRequest request) => throw NotSupported();
        public SearchFoldersResponse SearchFolders(SearchFoldersRequest request) => throw NotSupported();
        public GetRcsServerResponse GetRcsServer(GetRcsServerRequest request) => throw NotSupported();
        public SearchRcsServersResponse SearchRcsServers(SearchRcsServersRequest request) => throw NotSupported();
        public GetRcsProjectResponse GetRcsProject(GetRcsProjectRequest request) => throw NotSupported();
        public SearchRcsProjectsResponse SearchRcsProjects(SearchRcsProjectsRequest request) => throw NotSupported();
        public GetBranchResponse GetBranch(GetBranchRequest request) => throw NotSupported();
        public SearchBranchesResponse SearchBranches(SearchBranchesRequest request) => throw NotSupported();
        public SearchChangesetsResponse SearchChangesets(SearchChangesetsRequest request) => throw NotSupported();
        public QueueChangesetForImportResponse QueueChangesetForImport(QueueChangesetForImportRequest request) => throw NotSupported();
        public AssociateChangesetWithBranchResponse AssociateChangesetWithBranch(AssociateChangesetWithBranchRequest request) => throw NotSupported();
        public EnsureBranchesResponse EnsureBranches(EnsureBranchesRequest request) => throw NotSupported();
        public EnsureRcsProjectResponse EnsureRcsProject(EnsureRcsProjectRequest request) => throw NotSupported();
        public EnsureRcsServerResponse EnsureRcsServer(EnsureRcsServerRequest request) => throw NotSupported();
        public GetImportCapabilitiesResponse GetImportCapabilities(GetImportCapabilitiesRequest request) => throw NotSupported();
        public IsChangesetQueuedOrImportedResponse IsChangesetQueuedOrImported(IsChangesetQueuedOrImportedRequest request) => throw NotSupported();
        public GetUserResponse GetUser(GetUserRequest request) => throw NotSupported();
        public SearchUsersResponse SearchUsers(SearchUsersRequest request) => throw NotSupported();
        public GetBranchQueuedHeadResponse GetBranchQueuedHead(GetBranchQueuedHeadRequest request) => throw NotSupported();
        public GetBranchImportedHeadResponse GetBranchImportedHead(GetBranchImportedHeadRequest request) => throw NotSupported();
        public GetChangedFilesResponse GetChangedFiles(GetChangedFilesRequest request) => throw NotSupported();
        public GetFileChangesetsResponse GetFileChangesets(GetFileChangesetsRequest request) => throw NotSupported();
        public GetCodeEntityChangesetsResponse GetCodeEntityChangesets(GetCodeEntityChangesetsRequest request) => throw NotSupported();
        public GetChangesetRcsProjectResponse GetChangesetRcsProject(GetChangesetRcsProjectRequest request) => throw NotSupported();
        public GetCodeEntityFullContextResponse GetCodeEntityFullContext(GetCodeEntityFullContextRequest request) => throw NotSupported();
    }
}
