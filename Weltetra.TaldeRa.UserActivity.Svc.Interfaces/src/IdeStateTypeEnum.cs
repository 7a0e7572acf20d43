/*
 * Three IDE states; Debug is 0 and so the default value.
 */
namespace Weltetra.TaldeRa.UserActivity.Svc.Interfaces{
	public enum IdeStateTypeEnum{
		Debug,
		Build,
		Design,
	}
}
