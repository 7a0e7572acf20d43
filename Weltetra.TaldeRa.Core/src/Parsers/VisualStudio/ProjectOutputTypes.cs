/*
 * Kinds of build output a project produces, with Unknown as the zero default.
 */
namespace Weltetra.TaldeRa.Core.Parsers.VisualStudio
{
	public enum ProjectOutputTypes
	{
		Unknown = 0,
		WindowsApplication = 1,
		ConsoleApplication = 2,
		ClassLibrary = 3,
	}
}
