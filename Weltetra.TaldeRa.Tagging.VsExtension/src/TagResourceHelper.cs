/*
 * Holds the tag bitmaps as static fields, each loaded once through
 * ResourceHelper.CreateBitmapImage from a named image before the class is first used. The glyph
 * factory picks TagIcon, TagStartIcon or TagEndIcon by a tag's row type, so all glyphs of one kind
 * share one BitmapImage.
 */
using System.Windows.Media.Imaging;
using Weltetra.TaldeRa.Core.Wpf;

namespace Weltetra.TaldeRa.Tagging.VsExtension
{
	public static class TagResourceHelper
	{
		/// <summary>
		/// If any of these loads throws, the type initializer fails and every later use of this
		/// class throws TypeInitializationException.
		/// </summary>
		public static readonly BitmapImage TagIcon = ResourceHelper.CreateBitmapImage( "TagIcon.png" );
		public static readonly BitmapImage TagStartIcon = ResourceHelper.CreateBitmapImage( "TagStartIcon.png" );
		public static readonly BitmapImage TagEndIcon = ResourceHelper.CreateBitmapImage( "TagEndIcon.png" );
		public static readonly BitmapImage TagErrorIcon = ResourceHelper.CreateBitmapImage( "TagErrorIcon.png" );
		public static readonly BitmapImage AuthorIcon = ResourceHelper.CreateBitmapImage( "AuthorIcon.png" );
		public static readonly BitmapImage PresentationTierIcon = ResourceHelper.CreateBitmapImage( "PresentationTierIcon.png" );
		public static readonly BitmapImage ApplicationTierIcon = ResourceHelper.CreateBitmapImage( "ApplicationTierIcon.png" );
		public static readonly BitmapImage DataTierIcon = ResourceHelper.CreateBitmapImage( "DataTierIcon.png" );
		public static readonly BitmapImage CodeSmellIcon = ResourceHelper.CreateBitmapImage( "CodeSmellIcon.png" );
	}
}
