namespace Weltetra.TaldeRa.UserActivity.App.RecommendationActions {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq;
    using System.Windows;
    using System.IO;
    using HtmlAgilityPack;
    using System.Threading;
    using System.Windows.Threading;
    using System.Windows.Controls;

    [Export(typeof(IRecommendationAction))]
    public class ShowFunPictureAction : IRecommendationAction {

        private string name = "Show fun image action";
        private GagParser gagParser = new GagParser();

        public void Perform(int emotion) {
            String imageUrl = gagParser.getRandomImageFrom9Gag();
            if (imageUrl != null) {
                ImagePopupWindow imagePopup = null;
                if(RecommendationBase.Default.actualActions.Contains(this.GetType().Name)) {
                    return;
                }
                var threadCycler = new Thread(() => {
                    RecommendationBase.Default.actualActions.Add(this.GetType().Name);
                    try {
                        imagePopup = new ImagePopupWindow(ImagePopupWindow.FUN_PICTURE_MODE);
                        imagePopup.showImage(imageUrl);
                        imagePopup.Topmost = true;
                        imagePopup.ShowActivated = true;
                        imagePopup.Show();
                        Dispatcher.Run();
                    }
                    catch (Exception e) {
                        AppTracer.Instance.WriteError(e);
                    }
                    finally {
                        RecommendationBase.Default.actualActions.Remove(this.GetType().Name);
                    }
                });
                threadCycler.SetApartmentState(ApartmentState.STA);
                threadCycler.Start();
            }
        }

        public string GetName() {
            return name;
        }
    }

    class GagParser {
        private List<String> gagPages;
        private string fileName;
        private Random rand = new Random();

        public GagParser() {
            fileName = Path.Combine(Directory.GetCurrentDirectory(), "Resources/gagpages.txt");
            if (File.Exists(fileName)) {
                gagPages = getListOfGagPagesFromFile(fileName);
            }
            else {
                throw new Exception("Missing file with 9gag pages in /Resources dircetory");
            }
        }

        /// <summary>
        /// Random gag from available ones in file.
        /// </summary>
        /// <returns></returns>
        public String getRandomImageFrom9Gag() {
            int pagesCount = gagPages.Count;
            int pageIndex = rand.Next(pagesCount);
            string imageLink = null;
            var client = new System.Net.WebClient();
            client.DownloadFile(gagPages.ElementAt(pageIndex), "9gag.html");
            var page = new HtmlAgilityPack.HtmlDocument();
            page.Load("9gag.html");
            if (page == null) {
                throw new Exception("Could not load web page: " + gagPages.ElementAt(pageIndex));
            }
            var nodes = page.DocumentNode.SelectNodes("//div[@id='entry-list']//a[contains(@href, '/gag/')]");
            if (nodes == null) {
                throw new Exception("Could not retrieve node collection");
            }
            var nodesCount = nodes.Count();
            int nodeIndex = rand.Next(nodesCount);
            var node = nodes.ElementAt(nodeIndex);
            var hrefAttribute = node.Attributes["href"];
            if (hrefAttribute != null) {
                string gagLink = hrefAttribute.Value;
                if (gagLink.Contains("/gag/")) {
                    client.Dispose();
                    string link = "http://9gag.com" + gagLink;
                    var gagPageString = client.DownloadString(link);
                    HtmlAgilityPack.HtmlDocument gagPage = new HtmlAgilityPack.HtmlDocument();
                    gagPage.LoadHtml(gagPageString);
                    var gagNodes = gagPage.DocumentNode.SelectNodes("//link[@rel='image_src']");
                    var gagNode = gagNodes.ElementAt(0);
                    var attributes = gagNode.Attributes;
                    imageLink = attributes["href"].Value;
                }
            }

            return imageLink;
        }

        /// <summary>
        /// Reads file line by line and collects links
        /// </summary>
        /// <param name="filePath">Path to text file with urls</param>
        /// <returns></returns>
        private List<String> getListOfGagPagesFromFile(string filePath) {
            var pages = new List<String>();
            string line;
            StreamReader file = new StreamReader(filePath);
            while ((line = file.ReadLine()) != null) {
                pages.Add(line);
            }
            file.Close();
            return pages;
        }
    }

    [Export(typeof(IRecommendationAction))]
    class ShowExerciseAction : IRecommendationAction {

        private string name = "Show exercises action";
        private ExercisesParser parser = new ExercisesParser();

        public void Perform(int emotion) {
            String exercise = parser.getRandomExercise();
            if (exercise != null) {
                ImagePopupWindow imagePopup = null;
                if (RecommendationBase.Default.actualActions.Contains(this.GetType().Name)) {
                    return;
                }
                var threadCycler = new Thread(() => {
                    RecommendationBase.Default.actualActions.Add(this.GetType().Name);
                    try {
                        imagePopup = new ImagePopupWindow(ImagePopupWindow.EXERCISE_MODE);
                        imagePopup.showImage(exercise);
                        imagePopup.Topmost = true;
                        imagePopup.ShowActivated = true;
                        imagePopup.Show();
                        Dispatcher.Run();
                    }
                    catch (Exception e) {
                        AppTracer.Instance.WriteError(e);
                    }
                    finally {
                        RecommendationBase.Default.actualActions.Remove(this.GetType().Name);
                    }
                });
                threadCycler.SetApartmentState(ApartmentState.STA);
                threadCycler.Start();
            }
        }

        public string GetName() {
            return name;
        }
    }

    class ExercisesParser {
        private List<String> exercisesImageUrls;
        private string fileName;
        private Random rand = new Random();

        public ExercisesParser() {
            fileName = Path.Combine(Directory.GetCurrentDirectory(), "Resources/exercises.txt");
            if (File.Exists(fileName)) {
                exercisesImageUrls = getListOfExercisesFromFile(fileName);
            }
            else {
                throw new Exception("Missing file with 9gag pages in /Resources dircetory");
            }
        }

        public String getRandomExercise() {
            int pagesCount = exercisesImageUrls.Count;
            int pageIndex = rand.Next(pagesCount);
            return exercisesImageUrls.ElementAt(pageIndex);
        }

        private List<String> getListOfExercisesFromFile(string filePath) {
            var exercises = new List<String>();
            string line;
            StreamReader file = new StreamReader(filePath);
            while ((line = file.ReadLine()) != null) {
                exercises.Add(line);
            }
            file.Close();
            return exercises;
        }
    }
}
