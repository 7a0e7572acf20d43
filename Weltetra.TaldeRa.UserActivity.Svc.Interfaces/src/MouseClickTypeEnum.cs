/*
 * Byte-backed click kinds: single clicks are 0 to 2 and double clicks 3 to 5, in the same button
 * order.
 */
namespace Weltetra.TaldeRa.UserActivity.Svc.Interfaces{
	public enum MouseClickTypeEnum : byte{
		Left,
		Middle,
		Right,
		DbLeft,
		DbMiddle,
		DbRight,
	}
}
