/*
 * Sets, gets, tries, tests and removes a tag of generic type T.
 */
namespace Weltetra.TaldeRa.Core.Tools
{
	public interface ITagableObject
	{
		T GetTag<T>();
		bool RemoveTag<T>();
		void SetTag<T>(T value);
		bool TryGetTag<T>(out T result);
		bool HasTag<T>();
	}
}
