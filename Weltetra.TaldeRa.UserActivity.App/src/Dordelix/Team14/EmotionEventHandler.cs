namespace Weltetra.TaldeRa.UserActivity.App.Dordelix.Team14
{
    /// <summary>
    /// Raised by EmotionUserControl1 with the emotion of the option clicked.
    /// </summary>
    public delegate void EmotionEventHandler(object sender, EmotionState emotion);
}
