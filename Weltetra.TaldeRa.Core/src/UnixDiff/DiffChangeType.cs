/*
 * Diff change kinds, numbered from one: add, delete, change.
 */
namespace Weltetra.TaldeRa.Core.UnixDiff
{
	public enum DiffChangeType
	{
		Add = 1,
		Delete = 2,
		Change = 3
	}
}
