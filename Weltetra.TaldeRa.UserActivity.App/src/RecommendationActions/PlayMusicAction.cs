/*
 * Opens a music player window for the current emotion unless one is already running. The folder
 * comes from the MusicDirectory setting, with a Resources/Music subfolder under the working
 * directory as the fallback. The window runs on its own STA thread with its own dispatcher loop,
 * so the caller returns at once. While the class name is in RecommendationBase.actualActions, the
 * recommendation timer performs no action.
 */
using System;
using System.Linq;
using System.Threading;
using Weltetra.TaldeRa.UserActivity.App.Properties;
using System.ComponentModel.Composition;
using System.Windows;
using System.IO;

namespace Weltetra.TaldeRa.UserActivity.App.RecommendationActions
{
    [Export(typeof(IRecommendationAction))]
    class PlayMusicAction : IRecommendationAction
    {
        private string name = "Play music";
        private DateTime? snoozeUntil = null;

        public void Perform(int emotion)
        {
            if (!Settings.Default.MusicDirectory.Equals("") && !RecommendationBase.Default.actualActions.Contains(GetType().Name))
            {
                String prefString = Settings.Default.MusicDirectory;
                String musicDirectory = "";
                String[] prefs = prefString.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                foreach(String pref in prefs)
                {
                    // MusicDirectory holds entries such as
                    // makeHappy:C:\Music\Happy;remindRest:D:\Calm. For emotion 1 the key makeHappy
                    // matches, and the text after the first colon, C:\Music\Happy, becomes the
                    // folder with its drive colon kept.
                    if ( pref.Substring(0, pref.IndexOf(':')) == RecommendationBase.Default.getRecommendationFromInt(emotion))
                    {
                        musicDirectory = pref.Substring(pref.IndexOf(':')+1);
                        break;
                    }
                }
                if(musicDirectory.Equals( "")){
                    musicDirectory = System.IO.Path.Combine(System.IO.Directory.GetCurrentDirectory(), "Resources/Music/" + RecommendationBase.Default.getRecommendationFromInt(emotion));
                }
                if (Directory.Exists(musicDirectory))
                {
                    Thread t = new System.Threading.Thread(() =>
                    {
                        RecommendationBase.Default.actualActions.Add(GetType().Name);
                        try
                        {
                            var pmw = new PlayMusicWindow(musicDirectory);
                            pmw.Show();
                            // Runs the dispatcher loop until the window's onClose calls
                            // InvokeShutdown; the finally block then removes the name, which
                            // onClose has also removed.
                            System.Windows.Threading.Dispatcher.Run();
                        }
                        catch (Exception)
                        {
                        }
                        finally
                        {
                            RecommendationBase.Default.actualActions.Remove(GetType().Name);
                        }
                    });
                    // WPF windows must be created on an STA thread.
                    t.SetApartmentState(ApartmentState.STA);
                    t.Start();
                }
            }
        }

        public string GetName()
        {
            return name;
        }
    }
}
