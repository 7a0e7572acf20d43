/*
 * Three IDE project operation kinds, numbered 0 to 2 in declaration order.
 */
namespace Weltetra.TaldeRa.UserActivity.Svc.Interfaces{
	public enum IdeProjectOperationTypeEnum{
		SwitchTo,
		Add,
		Remove,
	}
}
