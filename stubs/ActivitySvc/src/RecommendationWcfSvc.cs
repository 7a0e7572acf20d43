// Stand-in for the recommendation server behind IRecommendationSvc (Weltetra.TaldeRa.UserActivity.Svc.Interfaces); the real server exists
// nowhere. It recommends from the emotion the client sent last.
namespace ActivitySvc
{
    using System;
    using System.Collections.Generic;
    using System.ServiceModel;

    using Weltetra.TaldeRa.UserActivity.Svc.Interfaces;

    /// <summary>
    /// Supports the recommendation types the agent knows (RecommendationBase: makeHappy, remindRest,
    /// remindWork). SendEmotion stores the emotion (an EmotionState name of the agent's emotion
    /// form); GetRecommendation answers the type that emotion calls for, with the emotion as Params.
    /// Before any emotion is sent the emotion is Normal.
    /// Host it with <see cref="CreateHost"/>: a BasicHttpBinding endpoint at <see cref="EndpointName"/> that
    /// carries an <see cref="Weltetra.TaldeRa.Core.Svc.XmlSerializerFormatBehavior"/> (needed under Mono).
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple, IncludeExceptionDetailInFaults = true)]
    public class RecommendationWcfSvc : IRecommendationSvc
    {
        public const string EndpointName = "RecommendationSvc.svc";
        public const string MakeHappy = "makeHappy";
        public const string RemindRest = "remindRest";
        public const string RemindWork = "remindWork";

        /// <summary>
        /// Low moods call for cheering up, tired or tense ones for a rest; any other emotion
        /// (Normal, Happiness, Surprise, Any, unknown names) for getting on with the work.
        /// </summary>
        private static readonly Dictionary<string, string> mRecommendationsByEmotion = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "Sadness", MakeHappy }, { "Disgust", MakeHappy }, { "Anger", MakeHappy }, { "Fear", MakeHappy },
            { "Exhaustion", RemindRest }, { "Stressed", RemindRest }, { "Nervous", RemindRest },
        };

        private volatile string mEmotion = "Normal";

        /// <summary>
        /// Creates a host for <paramref name="service"/> at <paramref name="baseAddress"/> + <see cref="EndpointName"/>; the caller opens it.
        /// </summary>
        public static ServiceHost CreateHost(RecommendationWcfSvc service, Uri baseAddress)
        {
            // The endpoint's own address is the host's base: Mono listens on a host's base address,
            // so two hosts on one base address would clash.
            var host = new ServiceHost(service, new Uri(baseAddress, EndpointName));
            host.AddServiceEndpoint(typeof(IRecommendationSvc), Bindings.Create(), "").Behaviors.Add(new Weltetra.TaldeRa.Core.Svc.XmlSerializerFormatBehavior());
            return host;
        }

        public string GetEmotion()
        {
            return mEmotion;
        }

        /// <summary>
        /// Returns the recommendation type the emotion calls for.
        /// </summary>
        public string SendEmotion(string emotion)
        {
            if (string.IsNullOrWhiteSpace(emotion)) throw new ArgumentNullException("emotion");
            mEmotion = emotion.Trim();
            return GetRecommendationType(mEmotion);
        }

        public string GetSupportedRecommendations()
        {
            return string.Join(",", MakeHappy, RemindRest, RemindWork);
        }

        public RecommendationDto GetRecommendation()
        {
            string emotion = mEmotion;
            return new RecommendationDto { Type = GetRecommendationType(emotion), Params = emotion };
        }

        private static string GetRecommendationType(string emotion)
        {
            string type;
            return mRecommendationsByEmotion.TryGetValue(emotion, out type) ? type : RemindWork;
        }
    }
}
