/*
 * Shows a modal window that refreshes the shared line comment processor manager once loaded, then
 * closes with true on success or false on failure or cancel. The Cancel button signals the same
 * token the load received.
 */
namespace Weltetra.TaldeRa.Tagging.VsAddIn
{
    using System;
    using System.Windows;

    using Weltetra.TaldeRa.Tagging.Core.VisualStudio;

    /// <summary>
    ///     Interaction logic for LineCommentProcessorLoadDialog.xaml
    /// </summary>
    public partial class LineCommentProcessorLoadDialog : Window
    {
        private SimpleCancellationToken mCancellationToken;

        public LineCommentProcessorLoadDialog()
        {
            this.InitializeComponent();
        }
        
        public bool? ShowDialogAndLoad(Window owner)
        {
            this.Owner = owner;
            return this.ShowDialog();
        }

        private async void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.mCancellationToken = new SimpleCancellationToken();

            try
            {
                await LineCommentProcessorVsManager.Instance.UpdateLineCommentProcessorManagerAsync(this.mCancellationToken);

                // Skips setting the result if Cancel already closed the dialog, since WPF rejects
                // a DialogResult set on a closed window.
                if (this.IsVisible)
                {
                    this.DialogResult = true;
                }
            }
            catch (Exception ex)
            {
                if (this.IsVisible)
                {
                    TagLogger.Instance.DisplayAndWriteError("Cannot load comment formats.", ex);
                    this.DialogResult = false;
                }
            }
        }

        private void mCancelButton_Click(object sender, RoutedEventArgs e)
        {
            // This only signals the token; the awaited load may still finish later, which the
            // visibility checks handle.
            this.mCancellationToken.Cancel();
            this.DialogResult = false;
        }

    }
}
