using System;
using System.Windows.Data;

namespace Weltetra.TaldeRa.Core.Wpf
{
	/// <summary>
	/// Converts weight (from 0 to 1) into font size limited by MinItemSize and MaxItemSize. Uses three values in this order: weight, MinItemSize, MaxItemSize.
	/// </summary>
	class TagCloudItemFontSizeConverter : IMultiValueConverter
	{
		public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			double weight = (double)values[0];
			double minSize = (double)values[1];
			double maxSize = (double)values[2];

			// Linear interpolation: weight 0.5 with sizes 10 and 50 gives 10 + 40 * 0.5 = 30. All
			// three values must be boxed doubles in this order, or the casts throw.
			return minSize + (maxSize - minSize) * weight;
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
