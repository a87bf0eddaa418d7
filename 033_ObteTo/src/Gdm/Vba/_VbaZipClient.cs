using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Vba
{
	/// <summary>
	///  VbaZipClient interface definition.
	/// </summary>
	[Guid("65F55B29-C7DC-4AE4-BE0B-D4BC05ACD416")]
	[CLSCompliant(false), EditorBrowsable(EditorBrowsableState.Never)]
	public interface _VbaZipClient
	{
		/// <summary>
		///  Gets or sets whether sub folders are included or not.
		/// </summary>
		bool Recursive { get; set; }

		/// <summary>
		///  Gets or sets whether path or flatten folders is preserved or not.
		/// </summary>
		bool PreservePaths { get; set; }

		/// <summary>
		///  Gets or sets whether to overwrite existing file or not when unzipping.
		/// </summary>
		bool Overwrite { get; set; }

		/// <summary>
		///  Gets whether the zip client has thrown an exception or not.
		/// </summary>
		bool HasException { get; }

		/// <summary>
		///  Gets the last exception event.
		/// </summary>
		ExceptionEventArgs Exception { get; }

		/// <summary>
		///  Zips files or folders to a file.
		/// </summary>
		/// <param name="zipFile">The zip file.</param>
		/// <param name="files">The file names.</param>
		bool Zip(string zipFile, object files);

		/// <summary>
		///  Unzips files from a zip file to folder.
		/// </summary>
		/// <param name="location">The save location or destination.</param>
		/// <param name="files">The files to unzip.</param>
		bool Unzip(string zipFile, string location, object files = null);

		/// <summary>
		///  Gets the contents of a zip file.
		/// </summary>
		/// <param name="zipFile">The zip file name.</param>
		StringCollection GetContents(string zipFile, object files = null);

		/// <summary>
		///  Removes files from a zip file.
		/// </summary>
		/// <param name="files">The file names.</param>
		bool Remove(string zipFile, object files);

		/// <summary>
		///  Clears the exception.
		/// </summary>
		void ClearException();
	}
}
