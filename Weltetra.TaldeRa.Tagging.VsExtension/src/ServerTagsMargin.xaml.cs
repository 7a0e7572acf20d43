using System.Windows;
using System.Windows.Controls;
using Microsoft.VisualStudio.Text.Editor;

namespace Weltetra.TaldeRa.Tagging.VsExtension {
	/// <summary>
	///     Interaction logic for ServerTagsMargin.xaml
	/// </summary>
	public partial class ServerTagsMargin : UserControl, IWpfTextViewMargin {
		public const string MarginName = "ServerTagsMargin";

		public ServerTagsMargin() {
			InitializeComponent();
		}

		private void ServerTagsMarginPanel_LayoutUpdated(object sender, System.EventArgs e) {
			// Forces the lines view to repaint after a layout pass, so the drawn line positions
			// follow the editor's current layout.
			mLinesView.InvalidateVisual();
		}


		#region IEditorMargin
		public FrameworkElement VisualElement => this;

		/// <summary>
		///     Gets a value indicating whether the margin is enabled.
		/// </summary>
		public bool Enabled => true;

		/// <summary>
		///     Gets the size of the margin.
		/// </summary>
		/// <returns>
		///     The height or width of <see cref="P:Microsoft.VisualStudio.Text.Editor.IWpfTextViewMargin.VisualElement" />, or NaN if <see cref="P:Microsoft.VisualStudio.Text.Editor.IWpfTextViewMargin.VisualElement" /> is an empty
		///     object.
		/// </returns>
		public double MarginSize => this.Width;


		public ITextViewMargin GetTextViewMargin(string marginName) {
			// Only this margin's own name resolves to itself; any other name yields null.
			if (marginName != MarginName)
				return null;
			return this;
		}

		public void Dispose() { }
		#endregion
	}
}
