/*
 * Three view modes numbered 0 to 2; reordering members renumbers them.
 */
namespace Weltetra.TaldeRa.UserActivity.Svc.Interfaces{
	public enum OneNoteViewTypeEnum{
		Normal,
		FullPage,
		Docked,
	}
}
