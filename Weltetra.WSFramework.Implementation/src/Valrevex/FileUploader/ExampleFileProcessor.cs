namespace Valrevex.FileUploader
{
	using System.Web;

	/// <summary>
	/// Example file processor.
	/// </summary>
	public class ExampleFileProcessor : IUploadedFileProcessor
	{
		#region IUploadedFileProcessor Members

		/// <summary>
		/// Processes the file in default method.
		/// </summary>
		/// <param name="Context">HttpContext of the main application.</param>
		/// <param name="FileGuid">Database guid of the uploaded file, with similar name to path to temp file.</param>
		/// <param name="FileName">Original filename of the uploaded file.</param>
		/// <param name="ContextParam">The context parameter passed to the upload.aspx page.</param>
		public void ProcessFile(HttpContext Context, string FileGuid, string FileName, string ContextParam)
		{
		}

		#endregion
	}
}
