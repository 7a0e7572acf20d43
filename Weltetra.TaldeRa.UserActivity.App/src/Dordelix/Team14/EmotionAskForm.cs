/*
 * Lets the user pick their current emotion from a set of EmotionUserControl1 tiles. The
 * constructor assigns each designer-built tile its EmotionState and wires all of them to one
 * handler, which records the picked state in SelectedEmotion and closes the form.
 */
using System.Windows.Forms;

namespace Weltetra.TaldeRa.UserActivity.App.Dordelix.Team14
{
    /// <summary>
    /// This dialog is used for asking what is user's emotion status.
    /// </summary>
    public partial class EmotionAskForm : Form
    {
        /// <summary>
        /// Stays null until a tile reports a click, and remains null if the form is closed without
        /// a selection.
        /// </summary>
        public EmotionState? SelectedEmotion { get; protected set; }

        public EmotionAskForm()
        {

            this.InitializeComponent();
            this.SelectedEmotion = null;

            // set emotion for each user control
            this.emotionUserControl11.Emotion = EmotionState.Normal;
            // The designer sets every tile to Normal, so these assignments decide what each tile
            // reports; emotionUserControl11 keeps Normal.
            this.emotionUserControl12.Emotion = EmotionState.Happiness;
            this.emotionUserControl13.Emotion = EmotionState.Sadness;
            this.emotionUserControl14.Emotion = EmotionState.Exhaustion;
            this.emotionUserControl15.Emotion = EmotionState.Disgust;
            // emotionUserControl16 sits on the form itself below the tab control and reports Any.
            this.emotionUserControl16.Emotion = EmotionState.Any;

            this.emotionUserControl17.Emotion = EmotionState.Anger;
            this.emotionUserControl18.Emotion = EmotionState.Fear;
            this.emotionUserControl19.Emotion = EmotionState.Nervous;
            this.emotionUserControl110.Emotion = EmotionState.Stressed;
            this.emotionUserControl111.Emotion = EmotionState.Surprise;

            // register event handlers for each emotion 
            EmotionEventHandler handler = new EmotionEventHandler(this.onSelectEmotion);
            // One shared delegate serves every tile, and the handler uses only the passed state,
            // not the sender.
            this.emotionUserControl11.EmotionClick+= handler;
            this.emotionUserControl12.EmotionClick += handler;
            this.emotionUserControl13.EmotionClick += handler;
            this.emotionUserControl14.EmotionClick += handler;
            this.emotionUserControl15.EmotionClick += handler;
            this.emotionUserControl16.EmotionClick += handler;
            
            this.emotionUserControl17.EmotionClick += handler;
            this.emotionUserControl18.EmotionClick += handler;
            this.emotionUserControl19.EmotionClick += handler;
            this.emotionUserControl110.EmotionClick += handler;
            this.emotionUserControl111.EmotionClick += handler;

            // bring form on top
            this.WindowState = FormWindowState.Normal;
            this.TopMost = true;
            this.Focus();
        }


        protected void onSelectEmotion(object sender, EmotionState es)
        {
            // Set before Close so the choice can be read once the form has closed.
            this.SelectedEmotion = es;
            this.Close(); // close & dispose form
        }
    }
}
