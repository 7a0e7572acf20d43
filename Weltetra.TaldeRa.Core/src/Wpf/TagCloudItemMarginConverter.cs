/*
 * One-way value converter that turns a font size into the margin around a tag cloud item.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Weltetra.TaldeRa.Core.Wpf
{
	/// <summary>
	/// Converts font size to margins.
	/// </summary>
	class TagCloudItemMarginConverter : IValueConverter
	{

		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// The horizontal margin is a fifth of the size and the vertical margin is fixed at 3:
			// size 20 gives Thickness(4, 3, 4, 3).
			double horizontal = ((double)value) / 5; // 20% font size
			double vertical = 3;
			return new Thickness(horizontal, vertical, horizontal, vertical);
		}
		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
