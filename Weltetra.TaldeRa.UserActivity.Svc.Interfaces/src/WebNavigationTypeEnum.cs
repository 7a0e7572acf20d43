/*
 * Three web navigation kinds, numbered 0 to 2 in declaration order.
 */
namespace Weltetra.TaldeRa.UserActivity.Svc.Interfaces{
	public enum WebNavigationTypeEnum{
		Link,
		Bookmark,
		UrlBar,
	}
}
