namespace Valrevex.FileUploader
{
	using System.Linq;
	using System.Web;

	/// <summary>
	/// Interface for modules that process uploaded files.
	/// </summary>
	public interface IUploadedFileProcessor
	{
		/// <summary>
		/// Processes the file from upload.
		/// </summary>
		/// <param name="Context">HttpContext of the main application.</param>
		/// <param name="FileGuid">Database guid of the file.</param>
		/// <param name="FileName">Original filename.</param>
		/// <param name="ContextParam">The parameter passed to the upload.aspx page.</param>
		void ProcessFile(HttpContext Context, string FileGuid, string FileName, string ContextParam);
	}
}
