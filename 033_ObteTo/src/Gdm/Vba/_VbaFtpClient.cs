/*
 * Declares the script FTP client: a script sets the connection and transfer properties first, then
 * calls the single-file operations and the listings, which use them. The file transfers in
 * VbaFtpClient.Files catch errors into HasException and Exception and return false, so a script
 * checks the result rather than handling exceptions.
 */
using System;
using System.ComponentModel;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Vba
{
	/// <summary>
	///  VbaFtpClient interface definition.
	/// </summary>
	[CLSCompliant(false), EditorBrowsable(EditorBrowsableState.Never)]
	public interface _VbaFtpClient
	{
		string Server { get; set; }
		string Username { get; set; }
		string Password { get; set; }
		int Port { get; set; }
		int Timeout { get; set; }
		bool SslEnabled { get; set; }
		bool PassiveTransfer { get; set; }
		bool Recursive { get; set; }
		bool PreservePaths { get; set; }
		/// <summary>
		/// Only DownloadFiles passes this on; it decides whether an existing local file is
		/// replaced.
		/// </summary>
		bool Overwrite { get; set; }
		/// <summary>
		/// Cast to the FTP library's RepresentationType when files are sent or received.
		/// </summary>
		VbaFtpRepresentationType RepresentationType { get; set; }
		VbaFtpTransferMode TransferMode { get; set; }
		void SetServer(object uri);
		bool UploadFile(string file, string remotePath);
		bool DownloadFile(string file, string localPath);
		bool DeleteFile(string file);
		StringCollection GetFileNames(string remotePath);
		StringCollection GetFiles(string remotePath);
		StringCollection GetFolderNames(string remotePath);
		StringCollection GetFolders(string remotePath);
		void ClearException();
		bool HasException { get; }
		ExceptionEventArgs Exception { get; }
	}
}
