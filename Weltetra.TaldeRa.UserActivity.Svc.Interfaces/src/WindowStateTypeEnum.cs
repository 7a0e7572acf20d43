/*
 * Three window states; Normal is 0 and so the default value.
 */
namespace Weltetra.TaldeRa.UserActivity.Svc.Interfaces{
	public enum WindowStateTypeEnum{
		Normal,
		Minimized,
		Maximized,
	}
}
