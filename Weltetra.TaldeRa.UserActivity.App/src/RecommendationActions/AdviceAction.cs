/*
 * Shows a message box with one randomly chosen text from a fixed table, chosen by the emotion
 * number; the MEF export lets the recommendation timer pick it as an IRecommendationAction.
 */
using System;
using System.Windows;
using System.ComponentModel.Composition;
using Weltetra.TaldeRa.UserActivity.App.Properties;

namespace Weltetra.TaldeRa.UserActivity.App.RecommendationActions
{
    [Export(typeof(IRecommendationAction))]
    class AdviceAction : IRecommendationAction
    {
        private string name = "Advice recommendation";

        public void Perform(int emotion)
        {
            string[][] advices = { 
                new string[]{"typ 1 oznam 1", "typ 1 oznam 2", "typ 1 oznam 3", "typ 1 oznam 4"}, 
                new string[]{"typ 2 oznam 1", "typ 2 oznam 2", "typ 2 oznam 3"},
                new string[]{"typ 3 oznam 1", "typ 3 oznam 2"},
                new string[]{"typ 4 oznam 1", "typ 4 oznam 2"},
                new string[]{"typ 5 oznam 1", "typ 5 oznam 2"},
                new string[]{"typ 6 oznam 1", "typ 6 oznam 2"}};
            // The emotion number indexes a row directly, so emotion 1 selects the second row with
            // three texts, and Next(3) then picks index 0, 1 or 2.
            int adviceLength = advices[emotion].Length;
            Random r = new Random();
            int randomAdvice = r.Next(adviceLength);

            System.Windows.Forms.MessageBox.Show(advices[emotion][randomAdvice]);
        }

        public string GetName()
        {
            return name;
        }
    }
}
