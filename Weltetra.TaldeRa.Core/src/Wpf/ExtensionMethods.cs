using System.Windows;

namespace Weltetra.TaldeRa.Core.Wpf
{
	public static class ExtensionMethods
	{
		/// <summary>
		/// Freezes the object when it can be frozen; returns whether it is frozen afterwards.
		/// </summary>
		public static bool TryFreeze(this Freezable freezable)
		{
			if (freezable.CanFreeze)
				freezable.Freeze();
			return freezable.IsFrozen;
		}
	}
}
