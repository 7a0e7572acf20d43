/*
 * One-way value converter that maps an item weight to an opacity with a lower bound.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Weltetra.TaldeRa.Core.Wpf
{
	/// <summary>
	/// Converts weight to opacity.
	/// </summary>
	class TagItemOpacityConverter : IValueConverter
	{
		/// <summary>
		/// Only a floor is applied, with no rescaling: weight 0.1 gives 0.2, while 0.5 stays 0.5.
		/// </summary>
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			// map it 0.2 to 1
			return Math.Max((double)value, 0.2);
		}
		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
