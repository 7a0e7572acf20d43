namespace Weltetra.TaldeRa.UserActivity.App.RecommendationActions
{
    /// <summary>
    /// An action RecommendationBase performs for a recommendation. Implementations are exported to
    /// MEF and created by class name from this namespace, so each needs a parameterless constructor.
    /// </summary>
    public interface IRecommendationAction
    {
        /// <summary>
        /// emotion is the recommendation type's number (RecommendationBase.getIntFromRecommendation).
        /// </summary>
        void Perform(int emotion);

        /// <summary>
        /// Name shown in the settings dialog.
        /// </summary>
        string GetName();
    }
}
