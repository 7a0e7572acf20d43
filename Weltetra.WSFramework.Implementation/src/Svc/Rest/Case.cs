/*
 * Lists three letter-case styles: uppercase, camelcase and mixedcase.
 */
namespace Weltetra.WSFramework.Svc.Rest
{
	public enum Case
	{
		uppercase,
		camelcase,
		mixedcase
	}
}
