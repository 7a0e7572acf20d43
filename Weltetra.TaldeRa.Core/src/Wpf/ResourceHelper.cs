using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Media.Imaging;

namespace Weltetra.TaldeRa.Core.Wpf
{
	public static class ResourceHelper
	{
		/// <summary>
		/// Loads an image that the calling assembly holds as a Resource item under Resources/, e.g.
		/// "TagIcon.png" is read from "pack://application:,,,/Caller;component/Resources/TagIcon.png".
		/// The image is read at once and frozen, so it can be shared across threads.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static BitmapImage CreateBitmapImage(string fileName)
		{
			if (fileName == null)
				throw new ArgumentNullException("fileName");

			string assemblyName = Assembly.GetCallingAssembly().GetName().Name;
			// Reading the scheme name registers the pack scheme when no WPF Application exists yet.
			string packScheme = System.IO.Packaging.PackUriHelper.UriSchemePack;
			var image = new BitmapImage();
			image.BeginInit();
			image.UriSource = new Uri(string.Format("{0}://application:,,,/{1};component/Resources/{2}", packScheme, assemblyName, fileName), UriKind.Absolute);
			image.CacheOption = BitmapCacheOption.OnLoad;
			image.EndInit();
			image.Freeze();
			return image;
		}
	}
}
