/*
 * Gives the app one shared client for the recommendation WCF service. RecommendationSvcClientWcf
 * is the ClientBase channel that passes each IRecommendationSvc call straight through.
 * RecommendationSvcClient wraps it: the WcfClient base calls CreateClientImpl to build that
 * channel from an endpoint configuration name. Each public method passes a lambda to
 * ExecuteServiceOperation, which casts the client back and stores the reply in a captured local.
 */
using System;
using System.Collections.Generic;
using Weltetra.TaldeRa.UserActivity.Svc.Interfaces;
using Weltetra.WSFramework.Svc.WcfClient;
using System.ServiceModel.Description;
using System.ServiceModel;

namespace Weltetra.TaldeRa.UserActivity.App
{
    // implement the wcf service channel
    class RecommendationSvcClientWcf : ClientBase<IRecommendationSvc>, IRecommendationSvc
    {
        // c'tors
        public RecommendationSvcClientWcf() { }
        public RecommendationSvcClientWcf(string endpointConfigurationName) : base(endpointConfigurationName) { }

        #region IRecommendationSvc members
        public string GetEmotion()
        {
            return Channel.GetEmotion();
        }

        public string SendEmotion(string emotion)
        {
            return Channel.SendEmotion(emotion);
        }

        public string GetSupportedRecommendations()
        {
            return Channel.GetSupportedRecommendations();
        }

        public RecommendationDto GetRecommendation()
        {
            return Channel.GetRecommendation();
        }
        #endregion
    }

    internal class RecommendationSvcClient : WcfClient<Svc.Interfaces.IRecommendationSvc>
    {
        static readonly Lazy<RecommendationSvcClient> mInstance = new Lazy<RecommendationSvcClient>(() => new RecommendationSvcClient());

        public static RecommendationSvcClient Default { get { return mInstance.Value; } }

        public string GetEmotion()
        {
            // result keeps this initial value unless the lambda assigns it, and
            // RecommendationBase.Start treats an empty string as no answer.
            string result = "";
            ExecuteServiceOperation(client => result = ((RecommendationSvcClientWcf)client).GetEmotion());
            return result;
        }

        public string SendEmotion(string emotion)
        {
            string result = "";
            ExecuteServiceOperation(client => result = ((RecommendationSvcClientWcf)client).SendEmotion(emotion));
            return result;
        }

        public string GetSupportedRecommendations()
        {
            string result = "";
            ExecuteServiceOperation(client => result = ((RecommendationSvcClientWcf)client).GetSupportedRecommendations());
            return result;
        }

        public RecommendationDto GetRecommendation()
        {
            // Stays null unless the lambda assigns the reply.
            RecommendationDto result = null;
            ExecuteServiceOperation(client => result = ((RecommendationSvcClientWcf)client).GetRecommendation());
            return result;
        }

        // implemented abstract methods
        protected override void RegisterEndpointBehaviors(System.Collections.Generic.KeyedByTypeCollection<System.ServiceModel.Description.IEndpointBehavior> behaviors)
        {
            behaviors.Add(new WcfCallDebuggingBehavior());
            behaviors.Add(new AddUserAnonymousNameBehavior());
        }

        protected override System.ServiceModel.ClientBase<Svc.Interfaces.IRecommendationSvc> CreateClientImpl(string endpointConfigurationName)
        {
            // The public methods cast the client to this type, so the two must stay in step.
            return new RecommendationSvcClientWcf(endpointConfigurationName);
        }
    }
}
