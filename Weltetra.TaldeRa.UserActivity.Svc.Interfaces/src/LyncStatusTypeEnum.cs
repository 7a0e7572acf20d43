/*
 * Eight status values numbered 0 to 7; None, NotSet and InactiveOrUnknown are distinct.
 */
namespace Weltetra.TaldeRa.UserActivity.Svc.Interfaces{
	public enum LyncStatusTypeEnum{
		Active,
		Passive,
		Busy,
		Offline,
		None,
		NotSet,
		InactiveOrUnknown,
		Away,
	}
}
