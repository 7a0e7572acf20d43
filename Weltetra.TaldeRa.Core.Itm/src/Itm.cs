using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Weltetra.TaldeRa.Core.Svc;
using ITMaintenance.Driver;
using ITMaintenance.Driver.ITMServiceReference;
using ITMaintenance.Driver.InformationTags;
using ITMaintenance.Driver.InformationTagConverters;

namespace Weltetra.TaldeRa.Core.Itm { 
	/// <summary>
	/// Maps each tag type URI to the converter used when translating tags between client and server
	/// forms. A tag whose type has no entry here is left to whatever the base ITMConverter does
	/// with unregistered types.
	/// </summary>
	public class ConfiguredItmConverter : ITMConverter {
		public ConfiguredItmConverter() {
			SetConverter("http://taldera.dordelix.stuba.sk/ITM/core#RankingASTElementInformationTag", new RankingASTElementInformationTagConverter());
			SetConverter("http://taldera.dordelix.stuba.sk/ITM/core#WebToASTElementInformationTag", new WebToASTElementInformationTagConverter());
			SetConverter("http://taldera.dordelix.stuba.sk/ITM/core#CodeTierTag", new CodeTierTagConverter());
			SetConverter("http://taldera.dordelix.stuba.sk/TagAdm/UserTags/type#UserASTElementInformationTag", new UserInformationTagConverter());
			SetConverter("http://taldera.dordelix.stuba.sk/ITM/core#AuthorASTElementInformationTag", new AuthorASTElementInformationTagConverter());
			SetConverter("http://taldera.dordelix.stuba.sk/ITM/core#SmellInformationTag", new SmellInformationTagConverter());
			SetConverter("http://taldera.dordelix.stuba.sk/ITM/core#ClusterInformationTag", new ClusterInformationTagConverter());
		}
	}

	public static class NamespaceResolverExt {	   
		/// <summary>
		/// Strips everything up to and including the first colon when the colon is not at index 0.
		/// For "core:Tag" the result is "Tag"; for "core:" it is an empty string; ":Tag" and "Tag"
		/// come back unchanged. A null uri throws NullReferenceException.
		/// </summary>
		public static string RemovePrefix(string uri) { 
			var index = uri.IndexOf(':');
			if (index > 0) {
				if (uri.Length > index + 1) {
					return uri.Substring(index + 1);
				}
				return string.Empty;
			}
			return uri;
		}
	}

	public class TagProxy : WcfClient<IITMaintenance> {
		/// <summary>
		/// Lazy gives one shared proxy built on first use of Default, thread-safe by the Lazy
		/// default. Other instances can still be made through the public constructors.
		/// </summary>
		private static readonly Lazy <TagProxy> mInstance = new Lazy <TagProxy>(
			() => new TagProxy()
		);
		public static TagProxy Default {
			get {
				return mInstance.Value;
			}
		}

		private ConfiguredItmConverter mDriverTagConverter = new ConfiguredItmConverter();

		/// <summary>
		/// Replacing the converter affects every later call on this proxy, including calls made
		/// through the shared Default instance.
		/// </summary>
		public ConfiguredItmConverter DriverTagConverter {
			get { return mDriverTagConverter; }
			set { mDriverTagConverter = value; }
		}

		/// <summary>
		/// Constructor of the proxy for the ITM service.
		/// </summary>
		public TagProxy() {
		}

        public TagProxy(WcfClientSettings settings) : base(settings) {
        }

        protected override System.ServiceModel.EndpointAddress CreateEndpointAddress(WcfClientSettings settings) {
            return settings.CreateServiceEndpointAddress("ITMService.svc");
        }
        
        /// <summary>
        /// Left empty so that no endpoint behaviors are added to the channel.
        /// </summary>
        protected override void RegisterEndpointBehaviors(System.Collections.Generic.KeyedByTypeCollection<System.ServiceModel.Description.IEndpointBehavior> behaviors) {
        }

		#region Methods

		/// <summary>
		/// Get information tags as of certain point in time.
		/// </summary>
		/// <param name="targetUris">URIs of target artifacts that have to be tagged by the returned set of tags.</param>
		/// <param name="atTime">A point in time for which tags should be returned.</param>
		/// <returns>Tags satisfying the specified constraints.</returns>
		public List <AbstractInformationTag> GetInformationTagsAtTime(
			IEnumerable <string> targetUris, 
			DateTime atTime,
			EntityConnectionWrapper anonymizationConnection = null
		) {
			if (targetUris == null) {
				throw new ArgumentNullException("targetUris");
			}

			// Only GeneratedBefore is set, so the query is limited by time alone;
			// onlyNewestVersions is passed as true so each tag appears in its newest version up to
			// atTime.
			var constraint = new InformationTagConstraint {
				GeneratedBefore = atTime
			};
			return GetInformationTagsHistorically(targetUris, constraint, true, anonymizationConnection);
		}

		/// <summary>
		/// Adds the specified tag.
		/// </summary>
		/// <param name="informationTag">The tag to be added.</param>
		/// <returns>Uri of the added information tag.</returns>
		public String AddInformationTag(
			AbstractInformationTag informationTag
		) {
			if (null == informationTag) {
				throw new ArgumentNullException("informationTag");
			}

			// The tag is converted to server form before the call, so a converter failure throws
			// before anything reaches the service.
			return ExecuteServiceOperation(
				c => c.AddInformationTag(mDriverTagConverter.ToServerSideInformationTag(informationTag))
			);
		}

		/// <summary>
		/// Deletes the specified tag.
		/// </summary>
		/// <param name="uri">Uri of the tag.</param>
		/// <returns>True if deletion succeeded.</returns>
		public bool DeleteInformationTag(string uri) {
			if (uri == null) {
				throw new ArgumentNullException("uri");
			}

			if (String.IsNullOrWhiteSpace(uri)) {
				throw new ArgumentException("uri is empty or contains only whitespaces");
			}

			// The URI goes through namespace resolution first, so prefixed and full URIs are both
			// accepted; the same applies to every URI sent to the service below.
			return ExecuteServiceOperation(
				c => c.DeleteInformationTag(NamespaceResolver.ResolveNamespace(uri))
			);
		}

		/// <summary>
		/// Executes a SPARQL query on tags.
		/// </summary>
		/// <param name="query">A SPARQL query.</param>
		/// <returns>List of dictionaries containing found items.</returns>
		public List <Dictionary <String, RDFData>> ExecuteSparqlQuery(string query) {
			if (query == null) {
				throw new ArgumentNullException("query");
			}

			if (String.IsNullOrWhiteSpace(query)) {
				throw new ArgumentException("query is empty or contains only whitespaces");
			}

			// The query text is sent as given, with no namespace resolution.
			return ExecuteServiceOperation(
				c => c.ExecuteSparqlQuery(query)
			);
		}
       
		/// <summary>
		/// Get information tag with specified URI.
		/// </summary>
		/// <param name="uri">Tag Uri</param>
		/// <returns>Information tag</returns>
		public AbstractInformationTag GetInformationTag(
			string uri,
			EntityConnectionWrapper anonymizationConnection = null
		) {
			
			if (uri == null) {
				throw new ArgumentNullException("uri");
			}

			if (String.IsNullOrWhiteSpace(uri)) {
				throw new ArgumentException("uri is empty or contains only whitespaces");
			}
			var tag = mDriverTagConverter.ToClientSideInformationTag(
				ExecuteServiceOperation(
					c => c.GetInformationTag(NamespaceResolver.ResolveNamespace(uri))
				));
			// The single-tag getters hand the caller's anonymizationConnection on to the
			// transformers.
			return TagTransformerManager.Instance.TransformTag(tag, anonymizationConnection);
		}

		/// <summary>
		/// Returns information tag with a specified URI in a specified version.
		/// </summary>
		/// <param name="uri">Information tag URI.</param>
		/// <param name="version">Information tag version number.</param>
		/// <returns>Information tag.</returns>
		public AbstractInformationTag GetInformationTagOfVersion(
			string uri,
			int version,
			EntityConnectionWrapper anonymizationConnection = null
		) {
			
			if (uri == null) {
				throw new ArgumentNullException("uri");
			}

			if (String.IsNullOrWhiteSpace(uri)) {
				throw new ArgumentException("uri is empty or contains only whitespaces");
			}
			var tag = mDriverTagConverter.ToClientSideInformationTag(
				ExecuteServiceOperation(
					c => c.GetInformationTagOfVersion(NamespaceResolver.ResolveNamespace(uri), version)
				));
			// As in GetInformationTag, the transformer gets the anonymizationConnection the
			// caller supplied.
			return TagTransformerManager.Instance.TransformTag(tag, anonymizationConnection);
		}

		/// <summary>
		/// Gets the information tags.
		/// </summary>
		/// <param name="targetUris">The target uris.</param>
		/// <param name="getDeleted">if set to <c>true</c> [get deleted].</param>
		/// <param name="constraint">Constraints of the tag properties.</param>
		/// <returns>List of the tags.</returns>
		public List <AbstractInformationTag> GetInformationTags(
			IEnumerable <string> targetUris, 
			bool getDeleted, 
			InformationTagConstraint constraint,
			EntityConnectionWrapper anonymizationConnection = null
		) {
			if (targetUris == null) {
				throw new ArgumentNullException("targetUris");
			}

			// Target URIs are resolved and materialized with ToList before the service call, so a
			// lazy caller sequence is enumerated once, here. An empty sequence is sent as an empty
			// list.
			var resolvedTargetUris = targetUris.Select(targetUri => NamespaceResolver.ResolveNamespace(targetUri)).ToList();
			// A null constraint is passed on as null rather than being resolved.
			var resolvedConstraint = constraint == null ? null : NamespaceResolver.ResolveNamespaces(constraint);

			// Every server tag is converted to client form before any transformer runs, so
			// transformers only see client-side tags.
			var tags = ExecuteServiceOperation(
				c => c.GetInformationTags(resolvedTargetUris, getDeleted, resolvedConstraint)
			).Select(serverTag => mDriverTagConverter.ToClientSideInformationTag(serverTag)).ToList();
			// As with the single-tag getters, the list methods hand anonymizationConnection on to
			// the transformers.
			return TagTransformerManager.Instance.TransformTags(tags, anonymizationConnection).ToList();
		}

		/// <summary>
		/// Gets information tags in their entire content meeting the specified criteria.
		/// </summary>
		/// <param name="targetUris">URIs of target artifacts.</param>
		/// <param name="constraint">Constraints of the tag properties.</param>
		/// <param name="onlyNewestVersions">Retrieve only newest versions.</param>
		/// <returns>List of information tags.</returns>
		public List <AbstractInformationTag> GetInformationTagsHistorically(
			IEnumerable <string> targetUris, 
			InformationTagConstraint constraint, 
			bool onlyNewestVersions,
			EntityConnectionWrapper anonymizationConnection = null
		) {

			if (targetUris == null) {
				throw new ArgumentNullException("targetUris");
			}

			var resolvedTargetUris = targetUris.Select(targetUri => NamespaceResolver.ResolveNamespace(targetUri)).ToList();
			var resolvedConstraint = constraint == null ? null : NamespaceResolver.ResolveNamespaces(constraint);

			var tags = ExecuteServiceOperation(
				c => c.GetInformationTagsHistorically(resolvedTargetUris, resolvedConstraint, onlyNewestVersions)
			).Select(serverTag => mDriverTagConverter.ToClientSideInformationTag(serverTag)).ToList();
			return TagTransformerManager.Instance.TransformTags(tags, anonymizationConnection).ToList();
		}

		/// <summary>
		/// Gets the information tags URI.
		/// </summary>
		/// <param name="targetUris">The target uris.</param>
		/// <param name="getDeleted">if set to <c>true</c> [get deleted].</param>
		/// <returns>List of tags URI.</returns>
		public List <string> GetInformationTagsUri(IEnumerable <string> targetUris, bool getDeleted) {
			if (targetUris == null) {
				throw new ArgumentNullException("targetUris");
			}

			var resolvedTargetUris = targetUris.Select(targetUri => NamespaceResolver.ResolveNamespace(targetUri)).ToList();

			// No constraint is sent here; the third argument is always null.
			return ExecuteServiceOperation(
				c => c.GetInformationTagsUri(resolvedTargetUris, getDeleted, null)
			);
		}
	   
		/// <summary>
		/// Recovers the specified tag.
		/// </summary>
		/// <param name="uri">Uri of the tag.</param>
		/// <returns>True if recovery succeeded.</returns>
		public bool RecoverInformationTag(string uri) {
			if (uri == null) {
				throw new ArgumentNullException("uri");
			}

			if (String.IsNullOrWhiteSpace(uri)) {
				throw new ArgumentException("uri is empty or contains only whitespaces");
			}

			return ExecuteServiceOperation(
				c => c.RecoverInformationTag(NamespaceResolver.ResolveNamespace(uri))
			);
		}

		/// <summary>
		/// Updates the specified tag.
		/// </summary>
		/// <param name="informationTag">The tag to be updated.</param>
		/// <returns>True if updating succeeded.</returns>
		public bool UpdateInformationTag(
			AbstractInformationTag informationTag
		) {
			if (null == informationTag) {
				throw new ArgumentNullException("informationTag");
			}

			// The tag is converted to server form before the update is sent.
			return ExecuteServiceOperation(
				c => c.UpdateInformationTag(mDriverTagConverter.ToServerSideInformationTag(informationTag))
			);
		}

		#endregion
	}

	/// <summary>
	/// TagType tells which tag type a transformer handles. TransformTag changes the tag in place
	/// and returns nothing, so a transformer must mutate the given instance.
	/// </summary>
	public interface ITagTransformer {
		Type TagType { get; }
		void TransformTag(AbstractInformationTag tag, EntityConnectionWrapper anonymizationConnection = null);
	}
}
