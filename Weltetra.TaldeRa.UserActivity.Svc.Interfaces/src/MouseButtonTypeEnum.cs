/*
 * Byte-backed button values: Left is 0, Middle 1, Right 2.
 */
namespace Weltetra.TaldeRa.UserActivity.Svc.Interfaces{
	public enum MouseButtonTypeEnum : byte{
		Left,
		Middle,
		Right,
	}
}
