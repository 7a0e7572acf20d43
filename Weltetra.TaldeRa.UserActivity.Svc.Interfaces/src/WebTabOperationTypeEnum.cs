/*
 * Three tab operations numbered 0 to 2; SwitchTo is the default value.
 */
namespace Weltetra.TaldeRa.UserActivity.Svc.Interfaces{
	public enum WebTabOperationTypeEnum{
		SwitchTo,
		Open,
		Close,
	}
}
