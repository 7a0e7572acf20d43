/*
 * Provides a typed client for the AstRcs WCF service. The class both derives from
 * WcfClient<IAstRcsWcfSvc> and implements IAstRcsWcfSvc, so each contract method passes a lambda
 * to the base class's ExecuteServiceOperation, and that lambda calls the same method on the
 * channel the base hands in. The endpoint address is built from WcfClientSettings in
 * CreateEndpointAddress by naming the service file. A lazily created shared instance is exposed
 * through Default. LoadAllPages repeats a paged operation and merges each page's items into one
 * list.
 */
namespace Weltetra.TaldeRa.AstRcs.Svc.Proxy
{
	#region Using Directives

	using System.ServiceModel;
	using System.ServiceModel.Description;
	using Weltetra.TaldeRa.AstRcs.Svc.Interfaces;
	using Weltetra.TaldeRa.Core.Svc;
	using System;
	using System.Collections.Generic;

	#endregion

	public class AstRcsWcfSvcClient : WcfClient<IAstRcsWcfSvc>, IAstRcsWcfSvc
	{
		#region Constructors and Destructors

		/// <summary>
		/// Leaves all configuration to the base class's parameterless constructor; the shared
		/// Default instance is built through this overload.
		/// </summary>
		public AstRcsWcfSvcClient()
		{
		}

		/// <summary>
		/// Hands the connection string name to the base class unchanged.
		/// </summary>
		public AstRcsWcfSvcClient(string connectionStringName)
			: base(connectionStringName)
		{
		}

		/// <summary>
		/// Hands explicitly supplied settings to the base class instead of the name-based or
		/// default configuration.
		/// </summary>
		public AstRcsWcfSvcClient(WcfClientSettings settings)
			: base(settings)
		{
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Returns the client held by mInstance, created on the first read; every later read
		/// returns that same object.
		/// </summary>
		public static AstRcsWcfSvcClient Default
		{
			get
			{
				return mInstance.Value;
			}
		}

		#endregion

		#region Public Methods and Operators

		/// <summary>
		/// Calls getNextPage repeatedly, passing this client and the page index to fetch, and
		/// collects each response's items through getResultSet. The loop stops once the last
		/// response's PageIndex reaches PageCount - 1. For example, with PageCount 3 it fetches
		/// pages 0, 1 and 2, and after page 2 the check 2 &lt; 2 fails. A PageCount of 0 or 1 gives
		/// exactly one call. The next index is taken from the response's own PageIndex, not from a
		/// local counter.
		/// </summary>
		public List<T> LoadAllPages<T, K>(Func<AstRcsWcfSvcClient, int, K> getNextPage, Func<K, List<T>> getResultSet)
			where K : PagedResponse
		{
			List<T> allResults = null;
			K response = null;

			do
			{
				// The first pass has no response yet and asks for page 0. Each later pass asks for
				// the page after the one the server just reported.
				response = getNextPage(this, response != null ? response.PageIndex + 1 : 0);

				if (allResults == null)
				{
					// The list returned for the first page becomes the accumulator itself, so the
					// caller gets that list object back with the later pages appended to it.
					allResults = getResultSet(response);
				}
				else
				{
					allResults.AddRange(getResultSet(response));
				}
			}
			while (response.PageIndex < response.PageCount - 1);

			return allResults;
		}

		#endregion

		#region Methods

		/// <summary>
		/// Called by the base class to build the address; the service file name is combined with
		/// whatever base address the settings hold.
		/// </summary>
		protected override EndpointAddress CreateEndpointAddress(WcfClientSettings settings)
		{
			return settings.CreateServiceEndpointAddress("AstRcsWcfSvc.svc");
		}

		/// <summary>
		/// Left empty, so this client adds no endpoint behaviors of its own.
		/// </summary>
		protected override void RegisterEndpointBehaviors(KeyedByTypeCollection<IEndpointBehavior> behaviors)
		{
		}

		#endregion

		/// <summary>
		/// Every contract method below follows this pattern: the request is captured in a lambda
		/// and run against the channel by ExecuteServiceOperation. The response comes back as-is,
		/// and any error handling belongs to the base class.
		/// </summary>
		public GetCodeEntityResponse GetCodeEntity(GetCodeEntityRequest request)
		{
			return ExecuteServiceOperation(c => c.GetCodeEntity(request));
		}

		public SearchFilesResponse SearchFiles(SearchFilesRequest request)
		{
			return ExecuteServiceOperation(c => c.SearchFiles(request));
		}

		public GetFileResponse GetFile(GetFileRequest request)
		{
			return ExecuteServiceOperation(c => c.GetFile(request));
		}

		public GetFilesByTfsIdentifiersResponse GetFilesByTfsIdentifiers(GetFilesByTfsIdentifiersRequest request)
		{
			return ExecuteServiceOperation(c => c.GetFilesByTfsIdentifiers(request));
		}

		public GetFilesByGitIdentifiersResponse GetFilesByGitIdentifiers(GetFilesByGitIdentifiersRequest request)
		{
			return ExecuteServiceOperation(c => c.GetFilesByGitIdentifiers(request));
		}

		public GetChildCodeEntitiesResponse GetChildCodeEntities(GetChildCodeEntitiesRequest request)
		{
			return ExecuteServiceOperation(c => c.GetChildCodeEntities(request));
		}

		public GetCodeEntityContentResponse GetCodeEntityContent(GetCodeEntityContentRequest request)
		{
			return ExecuteServiceOperation(c => c.GetCodeEntityContent(request));
		}

		public GetFileContentResponse GetFileContent(GetFileContentRequest request)
		{
			return ExecuteServiceOperation(c => c.GetFileContent(request));
		}

		public SearchCodeEntitiesResponse SearchCodeEntities(SearchCodeEntitiesRequest request)
		{
			return ExecuteServiceOperation(c => c.SearchCodeEntities(request));
		}

		public SearchTypeCodeEntitiesLightResponse SearchTypeCodeEntitiesLight(SearchTypeCodeEntitiesLightRequest request)
		{
			return ExecuteServiceOperation(c => c.SearchTypeCodeEntitiesLight(request));
		}

		public SearchFoldersResponse SearchFolders(SearchFoldersRequest request)
		{
			return ExecuteServiceOperation(c => c.SearchFolders(request));
		}

		[OperationContract]
		public GetRcsServerResponse GetRcsServer(GetRcsServerRequest request)
		{
			return ExecuteServiceOperation(c => c.GetRcsServer(request));
		}

		public SearchRcsServersResponse SearchRcsServers(SearchRcsServersRequest request)
		{
			return ExecuteServiceOperation(c => c.SearchRcsServers(request));
		}

		public GetRcsProjectResponse GetRcsProject(GetRcsProjectRequest request)
		{
			return ExecuteServiceOperation(c => c.GetRcsProject(request));
		}

		public SearchRcsProjectsResponse SearchRcsProjects(SearchRcsProjectsRequest request)
		{
			return ExecuteServiceOperation(c => c.SearchRcsProjects(request));
		}

		public GetBranchResponse GetBranch(GetBranchRequest request)
		{
			return ExecuteServiceOperation(c => c.GetBranch(request));
		}

		public SearchBranchesResponse SearchBranches(SearchBranchesRequest request)
		{
			return ExecuteServiceOperation(c => c.SearchBranches(request));
		}

		public GetChangesetResponse GetChangeset(GetChangesetRequest request)
		{
			return ExecuteServiceOperation(c => c.GetChangeset(request));
		}

		public SearchChangesetsResponse SearchChangesets(SearchChangesetsRequest request)
		{
			return ExecuteServiceOperation(c => c.SearchChangesets(request));
		}

		/// <summary>
		/// Forwards like the other operations; the request is sent unchanged, and the outcome is
		/// whatever the service reports in the response.
		/// </summary>
		public QueueChangesetForImportResponse QueueChangesetForImport(QueueChangesetForImportRequest request)
		{
			return ExecuteServiceOperation(c => c.QueueChangesetForImport(request));
		}

		public AssociateChangesetWithBranchResponse AssociateChangesetWithBranch(AssociateChangesetWithBranchRequest request)
		{
			return ExecuteServiceOperation(c => c.AssociateChangesetWithBranch(request));
		}

		public EnsureBranchesResponse EnsureBranches(EnsureBranchesRequest request)
		{
			return ExecuteServiceOperation(c => c.EnsureBranches(request));
		}

		public EnsureRcsProjectResponse EnsureRcsProject(EnsureRcsProjectRequest request)
		{
			return ExecuteServiceOperation(c => c.EnsureRcsProject(request));
		}

		public EnsureRcsServerResponse EnsureRcsServer(EnsureRcsServerRequest request)
		{
			return ExecuteServiceOperation(c => c.EnsureRcsServer(request));
		}

		public GetImportCapabilitiesResponse GetImportCapabilities(GetImportCapabilitiesRequest request)
		{
			return ExecuteServiceOperation(c => c.GetImportCapabilities(request));
		}

		public IsChangesetQueuedOrImportedResponse IsChangesetQueuedOrImported(IsChangesetQueuedOrImportedRequest request)
		{
			return ExecuteServiceOperation(c => c.IsChangesetQueuedOrImported(request));
		}

		public GetUserResponse GetUser(GetUserRequest request)
		{
			return ExecuteServiceOperation(c => c.GetUser(request));
		}

		public SearchUsersResponse SearchUsers(SearchUsersRequest request)
		{
			return ExecuteServiceOperation(c => c.SearchUsers(request));
		}

		public GetBranchQueuedHeadResponse GetBranchQueuedHead(GetBranchQueuedHeadRequest request)
		{
			return ExecuteServiceOperation(c => c.GetBranchQueuedHead(request));
		}

		public GetBranchImportedHeadResponse GetBranchImportedHead(GetBranchImportedHeadRequest request)
		{
			return ExecuteServiceOperation(c => c.GetBranchImportedHead(request));
		}

		public GetChangedFilesResponse GetChangedFiles(GetChangedFilesRequest request)
		{
			return ExecuteServiceOperation(c => c.GetChangedFiles(request));
		}

		public GetFileChangesetsResponse GetFileChangesets(GetFileChangesetsRequest request)
		{
			return ExecuteServiceOperation(c => c.GetFileChangesets(request));
		}

		public GetCodeEntityChangesetsResponse GetCodeEntityChangesets(GetCodeEntityChangesetsRequest request)
		{
			return ExecuteServiceOperation(c => c.GetCodeEntityChangesets(request));
		}

		public GetChangesetRcsProjectResponse GetChangesetRcsProject(GetChangesetRcsProjectRequest request)
		{
			return ExecuteServiceOperation(c => c.GetChangesetRcsProject(request));
		}

		public GetCodeEntityFullContextResponse GetCodeEntityFullContext(GetCodeEntityFullContextRequest request)
		{
			// Last of the forwarded operations; like the others, it adds no logic around the call.
			return ExecuteServiceOperation(c => c.GetCodeEntityFullContext(request));
		}

		#region Static Fields

		/// <summary>
		/// A Lazy&lt;T&gt; created with only a factory uses
		/// LazyThreadSafetyMode.ExecutionAndPublication, so concurrent first reads of Default build
		/// just one client.
		/// </summary>
		private static readonly Lazy<AstRcsWcfSvcClient> mInstance = new Lazy<AstRcsWcfSvcClient>(
			() => new AstRcsWcfSvcClient());

		#endregion
	}
}
