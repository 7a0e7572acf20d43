namespace Weltetra.TaldeRa.UserActivity.App.Dordelix.Team14
{
    /// <summary>
    /// Emotions the worker can pick in EmotionAskForm. Each name is also the key of its image in
    /// Smiles and of its caption in SmileTranslation.
    /// </summary>
    public enum EmotionState
    {
        Normal,
        Happiness,
        Sadness,
        Exhaustion,
        Disgust,
        Any,
        Anger,
        Fear,
        Nervous,
        Stressed,
        Surprise,
    }
}
