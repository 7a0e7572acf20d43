using System.Windows;
using System.Windows.Controls;

namespace Weltetra.TaldeRa.UserActivity.App
{
    /// <summary>
    /// Interaction logic for AdviceWindow.xaml
    /// </summary>
    public partial class AdviceWindow : Window
    {
        /// <summary>
        /// Shows an empty window; the XAML declares no content.
        /// </summary>
        public AdviceWindow()
        {
            InitializeComponent();
        }
    }
}
