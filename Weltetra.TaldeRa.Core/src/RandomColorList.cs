/*
 * A fixed palette of 50 colors with two ways to pick one. The caller can pick by index, wrapping
 * around the list, or by a hash of a string, so the same text, ignoring case, gets the same color
 * within one process.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Media;


namespace Weltetra.TaldeRa.Core
{
	public static class RandomColorList
	{
		/// <summary>
		/// The order is part of the behavior, since both pickers choose by position; reordering or
		/// resizing the list changes the color every index and string gets.
		/// </summary>
		public static readonly ReadOnlyCollection<Color> Values = new ReadOnlyCollection<Color>
		(
			new[] 
			{
				Color.FromRgb(113, 245, 231),
				Color.FromRgb(210, 0, 171),
				Color.FromRgb(243, 124, 21),
				Color.FromRgb(59, 238, 52),
				Color.FromRgb(2, 110, 190),
				Color.FromRgb(89, 117, 60),
				Color.FromRgb(242, 169, 150),
				Color.FromRgb(206, 219, 9),
				Color.FromRgb(167, 47, 93),
				Color.FromRgb(214, 202, 242),
				Color.FromRgb(157, 93, 244),
				Color.FromRgb(234, 243, 175),
				Color.FromRgb(172, 63, 40),
				Color.FromRgb(115, 82, 127),
				Color.FromRgb(5, 164, 52),
				Color.FromRgb(118, 242, 166),
				Color.FromRgb(251, 122, 200),
				Color.FromRgb(188, 140, 13),
				Color.FromRgb(250, 214, 113),
				Color.FromRgb(48, 150, 193),
				Color.FromRgb(254, 122, 114),
				Color.FromRgb(160, 134, 243),
				Color.FromRgb(129, 98, 51),
				Color.FromRgb(21, 167, 156),
				Color.FromRgb(243, 36, 150),
				Color.FromRgb(47, 113, 14),
				Color.FromRgb(210, 254, 232),
				Color.FromRgb(186, 251, 66),
				Color.FromRgb(33, 115, 85),
				Color.FromRgb(57, 103, 133),
				Color.FromRgb(218, 164, 230),
				Color.FromRgb(43, 175, 100),
				Color.FromRgb(156, 57, 125),
				Color.FromRgb(176, 67, 204),
				Color.FromRgb(233, 93, 59),
				Color.FromRgb(119, 75, 197),
				Color.FromRgb(42, 205, 157),
				Color.FromRgb(192, 38, 22),
				Color.FromRgb(249, 190, 143),
				Color.FromRgb(92, 233, 245),
				Color.FromRgb(163, 68, 61),
				Color.FromRgb(215, 243, 197),
				Color.FromRgb(43, 157, 1),
				Color.FromRgb(71, 112, 91),
				Color.FromRgb(37, 200, 188),
				Color.FromRgb(209, 135, 1),
				Color.FromRgb(179, 79, 29),
				Color.FromRgb(42, 122, 36),
				Color.FromRgb(200, 200, 200),
				Color.FromRgb(123, 237, 245)
			}
		);

		public static Color GetColorCiclic(int index)
		{
			// The index must be zero or more, because % keeps the sign of the index. For example,
			// 52 gives 52 % 50 = 2, the third color.
			return Values[index % Values.Count];
		}

		public static Color GetColorCalculatedFromString(string coloredString)
		{
			// A null string throws here. Lowercasing first makes "Core" and "core" hash alike.
			int hashCode = coloredString.ToLower().GetHashCode();
			// After dividing by 7 the value can no longer be int.MinValue, so Math.Abs cannot
			// overflow on it.
			hashCode = hashCode / 7;
			// A hash of 700 becomes 100, and 100 % 50 = 0 picks the first color.
			return GetColorCiclic(Math.Abs(hashCode));
		}

	}
}
