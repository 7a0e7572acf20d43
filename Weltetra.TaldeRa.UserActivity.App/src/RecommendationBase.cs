/*
 * Runs the recommendation loop: a one-shot timer asks the server for a recommendation type,
 * performs one of the actions the user enabled for it, and then restarts. The enabled actions come
 * from the RecommendationPreferences setting, a string of entries like
 * makeHappy:PlayMusicAction,AdviceAction; that Start seeds from the server when it is empty and
 * that RefreshEnabledActions turns into instances. Actions share state through two public fields:
 * actualActions blocks new recommendations while an action's window is open, and actionTimeout
 * holds snooze expiries per action class name. The timer exists only after Start.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Timers;
using Weltetra.TaldeRa.UserActivity.App.Properties;
using Weltetra.TaldeRa.UserActivity.App.RecommendationActions;

namespace Weltetra.TaldeRa.UserActivity.App
{
    using System.Collections.Generic;
using System.Collections.Concurrent;
using System.ComponentModel.Composition.Hosting;
using System;

    internal class RecommendationBase
    {
        static readonly Lazy<RecommendationBase> mInstance = new Lazy<RecommendationBase>(() => new RecommendationBase());

        public static RecommendationBase Default { get { return mInstance.Value; } }

        private Timer mTimer;

        private Object mSyncObj = new Object();  // "global" locker object
        /// <summary>
        /// Keys are action class names and values are UTC times before which that action is
        /// skipped; a missing key reads as DateTime.MinValue, so it never blocks.
        /// </summary>
        public Dictionary<String, DateTime> actionTimeout = new Dictionary<string, DateTime>();
        /// <summary>
        /// Names of actions whose window is open; no tick performs anything while this list is not
        /// empty.
        /// </summary>
        public List<String> actualActions = new List<string>();
        private DateTime lastRecommendedTime = new DateTime();
        private String lastRecommendedAction;
        private String lastRecommendation;

        private Dictionary<string, List<IRecommendationAction>> enabledActions = new Dictionary<string, List<IRecommendationAction>>();

        public void Start()
        {
            if (Settings.Default.RecommendationPreferences.Equals(""))
            {
                String recomendationsString = RecommendationSvcClient.Default.GetSupportedRecommendations();
                // An empty reply falls back to the three types that getIntFromRecommendation
                // knows.
                if (recomendationsString.Length <= 0) 
                {
                    recomendationsString = "makeHappy,remindRest,remindWork";
                }
                String[] rec = recomendationsString.Split(',');
                String preference = "";
                foreach (String st in rec)
                {
                    if(st.Length > 0){
                        // Each type gets an empty action list, so makeHappy,remindRest becomes
                        // makeHappy:;remindRest:; and no action is enabled until the setting is
                        // edited.
                        preference += st + ":;";
                    }
                }
                Settings.Default.RecommendationPreferences = preference;
                Settings.Default.Save();
                AppTracer.Instance.WriteInfo("RecommendationSettings changed -------> " + Settings.Default.RecommendationPreferences);
            }
            RefreshEnabledActions();

            if (mTimer == null)
            {
                mTimer = new Timer();

                mTimer.Stop();
                mTimer.Interval = Settings.Default.MinimumTimeBetweenRecommendations.TotalMilliseconds;
                // One-shot: the Elapsed handler restarts the timer in its finally block, so ticks
                // never overlap, even while an action blocks.
                mTimer.AutoReset = false;
                mTimer.Elapsed += mTimer_Elapsed;

                // Keeps the interval in step when a new minimum time is saved.
                Settings.Default.SettingsSaving += Default_SettingsSaving;

                mTimer.Start();
            }
        }


        public void Stop()
        {
        }

        /// <summary>
        /// Unknown names map to 0; the numbers 1 to 3 are the ones getRecommendationFromInt turns
        /// back into names.
        /// </summary>
        public int getIntFromRecommendation(String recommendation)
        {
            int ret = 0;
            switch (recommendation)
            {
                case "makeHappy":
                    ret = 1;
                    break;
                case "remindRest":
                    ret = 2;
                    break;
                case "remindWork":
                    ret = 3;
                    break;
                default:
                    break;
            }
            return ret;
        }

        public String getRecommendationFromInt(int emotion)
        {
            string ret = "";
            switch (emotion)
            {
                case 1:
                   ret = "makeHappy";
                    break;
                case 2:
                     ret = "remindRest";
                    break;
                case 3:
                    ret = "remindWork";
                    break;
                default:
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Overwrites any earlier expiry; snooze("PlayMusicAction", 15) at 10:00 UTC skips that
        /// action until 10:15 UTC, while other actions may still run.
        /// </summary>
        public void snooze(String recommendation, int minutes)
        {
            actionTimeout[recommendation] = DateTime.UtcNow.AddMinutes(minutes);
        }

        void mTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                lock (mSyncObj)
                {
                    // recommendationSemaphore is false while RefreshEnabledActions rebuilds
                    // enabledActions.
                    if (mTimer != null && actualActions.Count == 0 && recommendationSemaphore)
                    {
                        var rec = RecommendationSvcClient.Default.GetRecommendation();
                        AppTracer.Instance.WriteInfo("Recommendation '" + rec.Type + "' arrived from server.");
                        List<IRecommendationAction> availableActions = null;
                        enabledActions.TryGetValue(rec.Type, out availableActions);
                        if (availableActions.Count != 0)
                        {
                            Random rnd = new Random();
                            var recommendationAction = availableActions.ElementAt(rnd.Next(availableActions.Count));
                            int emotion = getIntFromRecommendation(rec.Type);
                            bool performAction = false;
                            DateTime timeouts;
                            actionTimeout.TryGetValue(recommendationAction.GetType().Name, out timeouts);
                            // An action runs if its snooze has passed and either it differs from
                            // the last action or the last run was more than 5 minutes ago. For
                            // example, AdviceAction run at 10:00 is skipped at 10:04 but runs
                            // again at 10:06.
                            if (timeouts < DateTime.UtcNow)
                            {
                                if (lastRecommendedAction == null || recommendationAction.GetType().Name != lastRecommendedAction
                                    || (recommendationAction.GetType().Name == lastRecommendedAction && (DateTime.UtcNow - lastRecommendedTime).TotalMinutes > 5))
                                {
                                    performAction = true;
                                }
                            }

                            if (performAction)
                            {
                                lastRecommendation = rec.Type;
                                lastRecommendedAction = recommendationAction.GetType().Name;
                                lastRecommendedTime = DateTime.UtcNow;
                                // Runs on the timer thread inside the lock, so a blocking action
                                // such as the advice message box delays the timer's restart until
                                // it returns.
                                recommendationAction.Perform(emotion);
                            }
                        }

                    }

                }
            }
            catch (Exception ex)
            {
                AppTracer.Instance.WriteError(ex);
                Console.WriteLine(ex.StackTrace);
            }
            finally
            {
                // Runs after errors too, so one failed server call or action does not stop the
                // loop.
                mTimer.Start();
            }
        }

        private void Default_SettingsSaving(object sender, CancelEventArgs e)
        {
            if (mTimer.Interval != Settings.Default.MinimumTimeBetweenRecommendations.TotalMilliseconds)
            {
                mTimer.Stop();
                mTimer.Interval = Settings.Default.MinimumTimeBetweenRecommendations.TotalMilliseconds;
                mTimer.Start();
            }
        }

        private bool recommendationSemaphore = true;

        public void RefreshEnabledActions()
        {
            try
            {
                // Keeps ticks away from enabledActions while it is cleared and refilled; an
                // exception leaves whatever was rebuilt so far.
                recommendationSemaphore = false;
                var rec = GetSupportedRecommendations();
                enabledActions.Clear();
                foreach(var st in rec){
                    enabledActions[st] = GetActions(st);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                recommendationSemaphore = true;
            }
        }

        private List<string> GetSupportedRecommendations()
        {
            var emotions = new List<string>();

            String preferences = Settings.Default.RecommendationPreferences;
            // For makeHappy:PlayMusicAction;remindRest:; this yields makeHappy and remindRest;
            // parts without a colon are skipped.
            String[] emotionPrefString = preferences.Split(';');
            foreach (String st in emotionPrefString)
            {  
                if (st.Length > 0 && st.IndexOf(':') >= 0)
                {
                    string emotion = st.Substring(0, st.IndexOf(':'));
                    emotions.Add(emotion);
                }
            }

            return emotions;
        }

        private List<IRecommendationAction> GetActions(String recommendationName)
        {
            var enabledActions = new List<IRecommendationAction>();
            String preferences = Settings.Default.RecommendationPreferences;
            try
            {
                if (preferences.IndexOf(recommendationName) >= 0)
                {
                    // For makeHappy:PlayMusicAction,AdviceAction; and the name makeHappy, the
                    // start is 0 + 9 + 1 = 10, just past the colon, and the end is the next
                    // semicolon, which gives PlayMusicAction,AdviceAction. An empty list such as
                    // remindRest:; has start equal to end and yields no actions.
                    int indexBegining = preferences.IndexOf(recommendationName) + recommendationName.Length + 1;
                    int indexEnd = preferences.IndexOf(';', indexBegining);
                    if (indexBegining >= 0 && indexBegining < indexEnd)
                    {
                        //indexEnd refers to the first after indexBegining! so we dont need +1 and there shouldnt be -1
                        string actionsString = preferences.Substring(indexBegining, indexEnd - indexBegining);
                        String[] names = actionsString.Split(',');
                        if (names.Length > 0)
                        {

                            foreach (String name in names)
                            {
                                if (name.Length > 0)
                                {
                                    // Names resolve only in the RecommendationActions namespace
                                    // and need a parameterless constructor. An unknown name gives
                                    // a null type, Activator throws ArgumentNullException, and the
                                    // list built so far is returned.
                                    var type = Type.GetType("Weltetra.TaldeRa.UserActivity.App.RecommendationActions." + name);

                                    var instance = (IRecommendationAction)Activator.CreateInstance(type);

                                    enabledActions.Add(instance);
                                }
                            }
                        }
                    }
                }
            }
            catch (ArgumentNullException)
            {
            }
            return enabledActions;
        }


        /// <summary>
        /// Non-negative remainder: mod(-1, 5) is ((-1 % 5) + 5) % 5 = 4, where -1 % 5 alone would
        /// be -1.
        /// </summary>
        private int mod(int a, int n)
        {
            return ((a % n) + n) % n;
        }
    }
}
