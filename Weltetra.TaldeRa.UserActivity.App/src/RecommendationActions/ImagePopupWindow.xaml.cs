namespace Weltetra.TaldeRa.UserActivity.App.RecommendationActions {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Imaging;

    public partial class ImagePopupWindow : Window {
        public static String FUN_PICTURE_MODE = "FUN PICTURES";
        public static String EXERCISE_MODE = "EXERCISES";

        private GagParser gagParser = new GagParser();
        private ExercisesParser exerciseParser = new ExercisesParser();
        private string mode;

        public ImagePopupWindow(String mode) {
            this.Unloaded += new RoutedEventHandler(onClose);
            InitializeComponent();
            this.mode = mode;
        }

        /// <summary>
        /// Close popup dialog
        /// </summary>
        private void closeBtn_Click(object sender, RoutedEventArgs e) {
            this.Close();
        }

        /// <summary>
        /// Loading image from string url
        /// </summary>
        /// <param name="url">link of image</param>
        public void showImage(string url) {
            image.Source = new BitmapImage(new Uri(url, UriKind.Absolute));
        }

        private void onClose(Object sender, EventArgs e) {
            if (mode.Equals(FUN_PICTURE_MODE)) {
                RecommendationBase.Default.actualActions.Remove("ShowFunPictureAction");
            }
            else if (mode.Equals(EXERCISE_MODE)) {
                RecommendationBase.Default.actualActions.Remove("ShowExerciseAction");
            }
            this.Dispatcher.InvokeShutdown();
        }

        private void nextBtn_Click(object sender, RoutedEventArgs e) {
            try {
                if (mode.Equals(FUN_PICTURE_MODE)) {
                    showImage(gagParser.getRandomImageFrom9Gag());
                }
                else if (mode.Equals(EXERCISE_MODE)) {
                    showImage(exerciseParser.getRandomExercise());
                }
            }
            catch (Exception ex) {
                AppTracer.Instance.WriteError(ex);
            }
        }

        private void snoozeBtn_Click(object sender, RoutedEventArgs e) {
            // Text that is not a whole number is ignored.
            int minutes;
            if (!int.TryParse(this.mSnoozeMinutes.Text, out minutes)) {
                return;
            }
            if (mode.Equals(FUN_PICTURE_MODE)) {
                RecommendationBase.Default.snooze("ShowFunPictureAction", minutes);
            }
            else if (mode.Equals(EXERCISE_MODE)) {
                RecommendationBase.Default.snooze("ShowExerciseAction", minutes);
            }
            this.Close();
        }
    }
}
