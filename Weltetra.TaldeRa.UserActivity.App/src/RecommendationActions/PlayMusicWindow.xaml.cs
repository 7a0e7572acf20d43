/*
 * A small window in the bottom-right corner plays random tracks from a folder and lets the user
 * skip, stop, close or snooze the music. The constructor collects matching files and starts an
 * MP3Player on a background thread. The player calls back into getNextUrl for each new track; that
 * method picks a random file, hands it to the player and updates the label through the dispatcher.
 * Skipping aborts the playback thread and waits for it before a new one starts. Unloading the
 * window stops playback and shuts down the dispatcher that PlayMusicAction runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.Media;
using NAudio.Wave;
using Weltetra.TaldeRa.UserActivity.App.Properties;
using Microsoft.Windows.Controls;
namespace Weltetra.TaldeRa.UserActivity.App.RecommendationActions
{
    /// <summary>
    /// Interaction logic for PlayMusicWindow.xaml
    /// </summary>
    public partial class PlayMusicWindow : Window
    {
        private Thread soundThread;
        private String[] musicFiles;
        private int songPosition;

        MP3Player mp3Player;

        public PlayMusicWindow(String directory)
        {
            if (Settings.Default.MusicDirectory.Equals("") || !Directory.Exists(directory))
            {
                Close();
                return;
            }
            var ext = new List<string> { ".mp3", ".wav", ".mp4" };
            // Searches subfolders too; EndsWith is case-sensitive, so a file named song.MP3 is not
            // listed.
            musicFiles = Directory.GetFiles(directory, "*.*", SearchOption.AllDirectories).Where(s => ext.Any(e => s.EndsWith(e))).ToArray();
            
            this.Left = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Right - this.Width;
            this.Top = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Bottom - this.Height;
            this.Unloaded += onClose;   // unloaded instead of close since form is hidden but not closed

            InitializeComponent();
            mp3Player = new MP3Player(this);
            playSound();
        }

        private String playSound()
        {
            String url = "";
            // Starts a thread only when none is alive and at least one file was found; otherwise
            // it returns an empty string.
            if ((soundThread == null || !soundThread.IsAlive) && musicFiles.Length > 0)
            {
                url = getNextUrl();
                soundThread = new Thread(mp3Player.play);
                soundThread.Start();
            }
            return url;
        }

        public String getNextUrl()
        {
            Random rng = new Random();
            // Tracks are drawn at random with replacement, so the same file can play twice in a
            // row.
            songPosition = rng.Next(musicFiles.Length);
            var url = musicFiles.ElementAt(songPosition);
            mp3Player.setUrl(url);
            setMusicName(url);
            return url;
        }

        public void setMusicName(String url)
        {
            Action action = () =>
            {
                label2.Content = url.Substring(url.LastIndexOf("\\") + 1);

            };

            // Invoke moves the label update onto the window thread, because this method is usually
            // called from the player thread.
            this.Dispatcher.Invoke(action);
        }

        public void playNext()
        {
            if (soundThread != null)
            {
                shutDownThread();
            }

            playSound();
        }

        private void playNext(object sender, RoutedEventArgs e)
        {
            if (soundThread != null)
            {
                shutDownThread();
            }

            playSound();
        }

        void onClose(object sender, EventArgs e)
        {
            shutDownThread();
            RecommendationBase.Default.actualActions.Remove("PlayMusicAction");
            // Ends Dispatcher.Run on this window's thread, so the thread started by
            // PlayMusicAction can finish.
            this.Dispatcher.InvokeShutdown();
        }

        void closeWindow(object sender, EventArgs e)
        {
            Close();
        }

        private void stopMusic(object sender, RoutedEventArgs e)
        {
            shutDownThread();
        }

        private void shutDownThread()
        {
            // Abort raises ThreadAbortException inside MP3Player.playNext, and Join blocks until
            // that thread has ended, so two playback threads never overlap.
            soundThread.Abort();
            soundThread.Join();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // The key must be the class name used by the actionTimeout lookup. Text that is not a
            // whole number is ignored.
            int minutes;
            if (!int.TryParse(this.mSnoozeMinutes.Text, out minutes))
            {
                return;
            }
            RecommendationBase.Default.snooze("PlayMusicAction", minutes);

            Close();
        }
    }
}
