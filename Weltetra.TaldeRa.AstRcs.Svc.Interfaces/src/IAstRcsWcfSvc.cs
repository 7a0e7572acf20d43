/*
 * Defines one WCF service contract grouping two regions of operations. Every operation takes a
 * single request object and returns a single response object, so members can be added to a message
 * without changing a signature. No operation sets IsOneWay, so each call is a request-reply
 * exchange. The first region reads and searches files, folders, code entities and their content;
 * the second covers Rcs servers, projects, branches, changesets, imports and users.
 */
using System.ServiceModel;

namespace Weltetra.TaldeRa.AstRcs.Svc.Interfaces
{
    /// <summary>
    /// The namespace and the interface name form the contract's identity on the wire, so changing
    /// either breaks clients built against it.
    /// </summary>
    [ServiceContract(Namespace = "http://www.weltetra.com/TaldeRa/AstRcs/IEntityService")]
    public interface IAstRcsWcfSvc
    {
        #region EntityService

        /// <summary>
        /// Looks up by version id, and the response carries just that one version object.
        /// </summary>
        [OperationContract]
        GetCodeEntityResponse GetCodeEntity(GetCodeEntityRequest request);
        [OperationContract]
        SearchFilesResponse SearchFiles(SearchFilesRequest request);
        [OperationContract]
        GetFileResponse GetFile(GetFileRequest request);
        /// <summary>
        /// A batch call whose request holds a list of identifiers and whose response holds a list
        /// of file versions.
        /// </summary>
        [OperationContract]
        GetFilesByTfsIdentifiersResponse GetFilesByTfsIdentifiers(GetFilesByTfsIdentifiersRequest request);
        [OperationContract]
        GetFilesByGitIdentifiersResponse GetFilesByGitIdentifiers(GetFilesByGitIdentifiersRequest request);
        [OperationContract]
        GetChildCodeEntitiesResponse GetChildCodeEntities(GetChildCodeEntitiesRequest request);
        /// <summary>
        /// Content comes from its own operations, because GetCodeEntity and GetFile responses hold
        /// only the version object.
        /// </summary>
        [OperationContract]
        GetCodeEntityContentResponse GetCodeEntityContent(GetCodeEntityContentRequest request);
        [OperationContract]
        GetFileContentResponse GetFileContent(GetFileContentRequest request);
        [OperationContract]
        SearchCodeEntitiesResponse SearchCodeEntities(SearchCodeEntitiesRequest request);
        [OperationContract]
        SearchTypeCodeEntitiesLightResponse SearchTypeCodeEntitiesLight(SearchTypeCodeEntitiesLightRequest request);
        [OperationContract]
        SearchFoldersResponse SearchFolders(SearchFoldersRequest request);

        #endregion

        #region RcsService

        [OperationContract]
        GetRcsServerResponse GetRcsServer(GetRcsServerRequest request);
        [OperationContract]
        SearchRcsServersResponse SearchRcsServers(SearchRcsServersRequest request);
        [OperationContract]
        GetRcsProjectResponse GetRcsProject(GetRcsProjectRequest request);
        [OperationContract]
        SearchRcsProjectsResponse SearchRcsProjects(SearchRcsProjectsRequest request);
        [OperationContract]
        GetBranchResponse GetBranch(GetBranchRequest request);
        [OperationContract]
        SearchBranchesResponse SearchBranches(SearchBranchesRequest request);
        [OperationContract]
        GetChangesetResponse GetChangeset(GetChangesetRequest request);
        [OperationContract]
        SearchChangesetsResponse SearchChangesets(SearchChangesetsRequest request);
        [OperationContract]
        QueueChangesetForImportResponse QueueChangesetForImport(QueueChangesetForImportRequest request);
        [OperationContract]
        AssociateChangesetWithBranchResponse AssociateChangesetWithBranch(AssociateChangesetWithBranchRequest request);
        [OperationContract]
        EnsureBranchesResponse EnsureBranches(EnsureBranchesRequest request);
        [OperationContract]
        EnsureRcsProjectResponse EnsureRcsProject(EnsureRcsProjectRequest request);
        [OperationContract]
        EnsureRcsServerResponse EnsureRcsServer(EnsureRcsServerRequest request);
        [OperationContract]
        GetImportCapabilitiesResponse GetImportCapabilities(GetImportCapabilitiesRequest request);
        [OperationContract]
        IsChangesetQueuedOrImportedResponse IsChangesetQueuedOrImported(IsChangesetQueuedOrImportedRequest request);
        [OperationContract]
        GetUserResponse GetUser(GetUserRequest request);
        [OperationContract]
        SearchUsersResponse SearchUsers(SearchUsersRequest request);

        /// <summary>
        /// The queued head and imported head are separate operations, so a caller needing both
        /// makes two calls.
        /// </summary>
        [OperationContract]
        GetBranchQueuedHeadResponse GetBranchQueuedHead(GetBranchQueuedHeadRequest request);

        [OperationContract]
        GetBranchImportedHeadResponse GetBranchImportedHead(GetBranchImportedHeadRequest request);

        [OperationContract]
        GetChangedFilesResponse GetChangedFiles(GetChangedFilesRequest request);

        [OperationContract]
        GetFileChangesetsResponse GetFileChangesets(GetFileChangesetsRequest request);

        [OperationContract]
        GetCodeEntityChangesetsResponse GetCodeEntityChangesets(GetCodeEntityChangesetsRequest request);

        [OperationContract]
        GetChangesetRcsProjectResponse GetChangesetRcsProject(GetChangesetRcsProjectRequest request);

        /// <summary>
        /// Adding operations leaves existing calls working. Removing or renaming one breaks every
        /// client that calls it, since the name forms the message action.
        /// </summary>
        [OperationContract]
        GetCodeEntityFullContextResponse GetCodeEntityFullContext(GetCodeEntityFullContextRequest request);

        #endregion
    }
}
