using System;
using ObteTo.Gdm.Base;
using Xceed.Ftp;

namespace ObteTo.Gdm.Vba
{
    /// <summary>
    /// The transfers that UploadFile, DownloadFile and DeleteFile hand their file lists to. Like the
    /// listings, errors are caught and kept in HasException and Exception, and failure is reported
    /// through the return value.
    /// </summary>
    public partial class VbaFtpClient
    {
        /// <summary>
        /// Uploads the local files into the server folder.
        /// </summary>
        private bool UploadFiles(StringCollection files, string remotePath)
        {
            ClearException();
            try
            {
                QuickFtp.Send(Server, Port, Username, Password, AuthenticationMethod, Timeout, PassiveTransfer,
                    (RepresentationType)RepresentationType, remotePath, files.ToArray());
                return true;
            }
            catch (Exception ex)
            {
                _Exception = ex;
            }

            return false;
        }

        /// <summary>
        /// Downloads the server files into the local folder; an existing file is replaced only with
        /// Overwrite.
        /// </summary>
        private bool DownloadFiles(StringCollection files, string localPath)
        {
            ClearException();
            try
            {
                QuickFtp.Receive(Server, Port, Username, Password, AuthenticationMethod, Timeout, PassiveTransfer,
                    (RepresentationType)RepresentationType, localPath, Overwrite, files.ToArray());
                return true;
            }
            catch (Exception ex)
            {
                _Exception = ex;
            }

            return false;
        }

        /// <summary>
        /// Deletes the files on the server.
        /// </summary>
        private bool DeleteFiles(StringCollection files)
        {
            ClearException();
            try
            {
                QuickFtp.Delete(Server, Port, Username, Password, AuthenticationMethod, Timeout, PassiveTransfer, files.ToArray());
                return true;
            }
            catch (Exception ex)
            {
                _Exception = ex;
            }

            return false;
        }
    }
}
