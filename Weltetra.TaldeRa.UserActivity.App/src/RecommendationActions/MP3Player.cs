/*
 * Plays audio files one after another on the calling thread until a file fails to finish or an
 * exception stops it. play starts the loop. Each pass copies the whole resource at url into a
 * fresh MemoryStream, decodes it as MP3 with NAudio and plays it. It then asks the owning
 * PlayMusicWindow for the next url, which also updates the window's label; the url field is shared
 * with that window, which replaces it through setUrl.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using NAudio.Wave;

namespace Weltetra.TaldeRa.UserActivity.App.RecommendationActions
{
    public class MP3Player
    {
        private PlayMusicWindow pmw;

        private String url = "";
        private String directory = "";

        public MP3Player(PlayMusicWindow pmw)
        {
            this.pmw = pmw;
        }

        public void setUrl(String url)
        {
            this.url = url;
        }

        public String getUrl()
        {
            return url;
        }

        public void play()
        {
            if (!url.StartsWith("http") && !url.StartsWith("https"))
            {
                directory = url.Substring(0, url.LastIndexOf("/") + 1);
            }
            playNext();
        }

        /// <summary>
        /// Blocks while playing and polls every 100 ms. It returns true as soon as the decoder has
        /// read all of ms, and false when playback stops before that, which ends the loop in
        /// playNext.
        /// </summary>
        public bool playStream(System.IO.Stream ms)
        {
            using (Stream s = WebRequest.Create(url).GetResponse().GetResponseStream())
            {
                byte[] buffer = new byte[32768];

                int bytesRead;

                while ((bytesRead = s.Read(buffer, 0, buffer.Length)) > 0)
                {

                    ms.Write(buffer, 0, bytesRead);

                }
            }
            // Rewinds so that Mp3FileReader reads the copied bytes from the start.
            ms.Position = 0;

            using (WaveStream blockAlignedStream = new BlockAlignReductionStream(WaveFormatConversionStream.CreatePcmStream(new Mp3FileReader(ms))))
            {
                using (WaveOut waveOut = new WaveOut(WaveCallbackInfo.FunctionCallback()))
                {
                    waveOut.Init(blockAlignedStream);
                    waveOut.Play();
                    while (waveOut.PlaybackState == PlaybackState.Playing)
                    {
                        System.Threading.Thread.Sleep(100);
                        if (ms.Position == ms.Length)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        private void playNext()
        {
            try
            {
                bool next = true;

                while (next)
                {
                    using (System.IO.Stream ms = new System.IO.MemoryStream())
                    {
                        next = playStream(ms);
                        // getNextUrl also calls setUrl and updates the label, so the next pass
                        // reads the newly chosen file.
                        url = pmw.getNextUrl();
                    }
                }
            }
            catch (Exception e)
            {
                // The window stops playback with Thread.Abort; the ThreadAbortException is also
                // caught and logged here, and the runtime rethrows it at the end of this block.
                Console.WriteLine("Error in player:" + e.Message);
            }
        }
    }
}
