/*
 * Wraps the tag profile WCF service. Each synchronous call passes a lambda to
 * ExecuteServiceOperation from WcfClient, and each Async variant runs that synchronous call inside
 * Task.Run. CreateLineCommentProcessorManager fetches the line comment formats and builds one
 * GeneralLineCommentProcessor per format. The endpoint address comes from the settings plus the
 * service file name, and an XmlSerializerFormatBehavior is attached to the endpoint.
 */
namespace Weltetra.TaldeRa.Tagging.Admin.Proxy
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using System.ServiceModel.Description;
    using System.Threading.Tasks;

    using Weltetra.TaldeRa.Core.Svc;
    using Weltetra.TaldeRa.Tagging.Admin.Interfaces;
    using Weltetra.TaldeRa.Tagging.Core;

    public class TagProfileSvcClient : WcfClient<ITagProfileWcfSvc>
    {
        /// <summary>
        /// Default is a lazily created shared instance built with the parameterless constructor.
        /// The other constructors create separate instances from a connection string name or from
        /// explicit settings.
        /// </summary>
        private static readonly Lazy<TagProfileSvcClient> mInstance = new Lazy<TagProfileSvcClient>(() => new TagProfileSvcClient());

        public static TagProfileSvcClient Default => mInstance.Value;

        public TagProfileSvcClient()
        {
        }

        public TagProfileSvcClient(string connectionStringName)
            : base(connectionStringName)
        {
        }

        public TagProfileSvcClient(WcfClientSettings settings)
            : base(settings)
        {
        }

        public GetTagProfileResponse GetTagProfile(GetTagProfileRequest request)
        {
            return this.ExecuteServiceOperation(client => client.GetTagProfile(request));
        }

        public SearchTagProfileResponse SearchTagProfile(SearchTagProfileRequest request)
        {
            return this.ExecuteServiceOperation(client => client.SearchTagProfile(request));
        }

        public GetLineCommentFormatsResponse GetLineCommentFormats(GetLineCommentFormatsRequest request)
        {
            return this.ExecuteServiceOperation(client => client.GetLineCommentFormats(request));
        }

        public LineCommentProcessorManager CreateLineCommentProcessorManager()
        {
            var formatsResponse = this.GetLineCommentFormats(new GetLineCommentFormatsRequest());

            // Select is lazy, so each format's pattern is compiled into a Regex only when the
            // manager enumerates the processors. An invalid pattern then throws ArgumentException.
            var processors = formatsResponse.Formats.Select(format => new GeneralLineCommentProcessor(format.SupportedFileExtensions, new System.Text.RegularExpressions.Regex(format.Regex), format.LineCommentTemplate));
            return new LineCommentProcessorManager(processors);
        }

        public Task<GetTagProfileResponse> GetTagProfileAsync(GetTagProfileRequest request)
        {
            // Task.Run only moves the blocking service call onto a thread-pool thread; it is not
            // an asynchronous WCF operation. Exceptions from the call surface through the returned
            // task.
            return Task.Run(() => this.GetTagProfile(request));
        }

        public Task<SearchTagProfileResponse> SearchTagProfileAsync(SearchTagProfileRequest request)
        {
            return Task.Run(() => this.SearchTagProfile(request));
        }

        public Task<GetLineCommentFormatsResponse> GetLineCommentFormatsAsync(GetLineCommentFormatsRequest request)
        {
            return Task.Run(() => this.GetLineCommentFormats(request));
        }

        public Task<LineCommentProcessorManager> CreateLineCommentProcessorManagerAsync()
        {
            // The format request and the manager construction both run on the pool thread, so a
            // failure in either faults the returned task.
            return Task.Run(() => this.CreateLineCommentProcessorManager());
        }

        /// <summary>
        /// Adds only the Mono workaround that puts the contract's XmlSerializer format into effect.
        /// </summary>
        protected override void RegisterEndpointBehaviors(KeyedByTypeCollection<IEndpointBehavior> behaviors)
        {
            behaviors.Add(new XmlSerializerFormatBehavior());
        }

        protected override EndpointAddress CreateEndpointAddress(WcfClientSettings settings)
        {
            return settings.CreateServiceEndpointAddress("TagProfileWcfSvc.svc");
        }
    }
}
