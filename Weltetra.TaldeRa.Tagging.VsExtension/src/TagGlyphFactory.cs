using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.VisualStudio.Text;
using Microsoft.VisualStudio.Text.Editor;
using Microsoft.VisualStudio.Text.Formatting;
using Microsoft.VisualStudio.Text.Tagging;
using Microsoft.VisualStudio.Utilities;

namespace Weltetra.TaldeRa.Tagging.VsExtension
{
	/// <summary>
	/// Adds a Glyph to the leftmost glyph margin.
	/// </summary>
	public class TagGlyphFactory : IGlyphFactory
	{
		/// <summary>
		/// Generates a Glyph for the TagEditorTag
		/// </summary>
		/// <param name="line">The line that will show an icon</param>
		/// <param name="editorTag">The tag for which a Glyph is being generated.</param>
		public UIElement GenerateGlyph( IWpfTextViewLine line, IGlyphTag editorTag )
		{
			// If it's an editor tag, draw the image on the glyph margin.
			var marker = editorTag as TagEditorTag;
			if( marker != null )
			{
				ImageSource iconImageSource;
				switch( marker.TagRowType )
				{
					case TagRowType.SingleRow: iconImageSource = TagResourceHelper.TagIcon; break;
					case TagRowType.MultiRowStart: iconImageSource = TagResourceHelper.TagStartIcon; break;
					case TagRowType.MultiRowEnd: iconImageSource = TagResourceHelper.TagEndIcon; break;
					// Only the three row types above have an icon; any other value of TagRowType
					// fails here instead of drawing an empty glyph.
					default: throw new NotSupportedException( $"Not supported '{typeof( TagRowType ).FullName}'." );
				}

				// The image is fixed at 16 by 16 whatever the source bitmap size, so the icon
				// never resizes the margin.
				var image = new Image
				{
					Source = iconImageSource,
					Width = 16,
					Height = 16,
				};
				// Nearest-neighbor keeps the small icon crisp instead of blurring it when the
				// margin is scaled.
				RenderOptions.SetBitmapScalingMode( image, BitmapScalingMode.NearestNeighbor );
				return image;
			}

			// Returning null means no glyph is drawn for tags other than TagEditorTag.
			return null;
		}
	}

	/// <summary>
	/// Factory class that creates the TagGlyphFactory
	/// </summary>
	[Export( typeof( IGlyphFactoryProvider ) )]
	[ContentType( "text" )]
	[TagType( typeof( TagEditorTag ) )]
	[Name( "TagGlyph" )]
	[Order( Before = "VsTextMarker" )]
	public class TagGlyphFactoryProvider : IGlyphFactoryProvider
	{
		/// <summary>
		/// The method is passed the IWpfTextView and the margin we are drawing the glyph for.
		/// </summary>
		public IGlyphFactory GetGlyphFactory( IWpfTextView textView, IWpfTextViewMargin margin )
		{
			// A new factory per view; it holds no state, so nothing is shared between views.
			return new TagGlyphFactory();
		}
	}
}
