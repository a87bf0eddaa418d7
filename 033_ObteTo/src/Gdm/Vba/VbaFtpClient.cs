using System;
using System.IO;
using System.Runtime.InteropServices;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using Xceed.Ftp;
using Xceed.FileSystem.Quick;
using AuthenticationMethod = Xceed.Ftp.AuthenticationMethod;
using GM = ObteTo.Gdm.Core.CoreGlobals;
using S = ObteTo.Gdm.Core.Strings;

namespace ObteTo.Gdm.Vba
{
    /// <summary>
    /// Provides VBA runtime support for FTP operations.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_VbaFtpClient))]
    [Guid("372C4D6B-2CC1-48A1-8CA7-9D5BE2AF261E")]
    public partial class VbaFtpClient : _VbaFtpClient
    {
        #region Fields
        /// <summary>
        /// Starts with an empty ServerUri. SetServer replaces this instance, so the constructor
        /// defaults and any property values set earlier do not carry over to the new URI.
        /// </summary>
        private ServerUri _Uri = new ServerUri();
        private Exception _Exception;
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the server name.
        /// </summary>
        public string Server
        {
            get { return _Uri.Server; }
            set { _Uri.Server = value; }
        }

        /// <summary>
        /// Gets or sets the user name for FTP authentication.
        /// The default value is the current user name.
        /// </summary>
        public string Username
        {
            get { return _Uri.Username; }
            set { _Uri.Username = value; }
        }

        /// <summary>
        /// Gets or sets the password for FTP authentication.
        /// The default value is the current password.
        /// </summary>
        public string Password
        {
            get { return _Uri.Password; }
            set { _Uri.Password = value; }
        }

        /// <summary>
        /// Gets or sets the server port.
        /// </summary>
        public int Port
        {
            get { return _Uri.Port; }
            set { _Uri.Port = value; }
        }

        /// <summary>
        /// Gets or sets a time-out value in milliseconds.
        /// </summary>
        public int Timeout
        {
            get { return _Uri.Timeout; }
            set { _Uri.Timeout = value; }
        }

        /// <summary>
        /// Gets or sets whether SSL should be used or not.
        /// The standard value to use is FTPS SSL authentication.
        /// </summary>
        public bool SslEnabled
        {
            get { return _Uri.SslEnabled; }
            set { _Uri.SslEnabled = value; }
        }

        /// <summary>
        /// Gets or sets whether transfer mode should be passive or
        /// non-passive where passive mode is more secure than none
        /// passive. The passive transfer mode is the default.
        /// </summary>
        public bool PassiveTransfer
        {
            // Boolean options are stored as the text of bool.ToString ("True"/"False") under a
            // fixed parameter key and read back through GM.ParseBoolean. The key string must match
            // in the getter and the setter.
            get { return GM.ParseBoolean(_Uri.GetParameter("PassiveTransfer")); }
            set { _Uri.SetParameter("PassiveTransfer", value.ToString()); }
        }

        /// <summary>
        /// Gets or sets whether subfolders should be searched as well or not.
        /// </summary>
        public bool Recursive
        {
            get { return GM.ParseBoolean(_Uri.GetParameter("Recursive")); }
            set { _Uri.SetParameter("Recursive", value.ToString()); }
        }

        /// <summary>
        /// Gets or sets whether to retain folder structure.
        /// </summary>
        public bool PreservePaths
        {
            get { return GM.ParseBoolean(_Uri.GetParameter("PreservePaths")); }
            set { _Uri.SetParameter("PreservePaths", value.ToString()); }
        }

        /// <summary>
        /// Gets or sets whether to overwrite existing data.
        /// </summary>
        public bool Overwrite
        {
            get { return GM.ParseBoolean(_Uri.GetParameter("Overwrite")); }
            set { _Uri.SetParameter("Overwrite", value.ToString()); }
        }

        /// <summary>
        /// Gets or sets the representation type (binary or ASCII) that
        /// should be used for transferring data.
        /// </summary>
        public VbaFtpRepresentationType RepresentationType
        {
            // The enum is stored as its integer text and cast back by number, so it keeps only the
            // numeric value and not the name.
            get { return (VbaFtpRepresentationType)GM.ParseInteger(_Uri.GetParameter("RepresentationType")); }
            set { _Uri.SetParameter("RepresentationType", Convert.ToInt32(value).ToString()); }
        }

        /// <summary>
        /// Gets or sets the transfer mode (stream or block) that
        /// should be used for transferring data.
        /// </summary>
        public VbaFtpTransferMode TransferMode
        {
            get { return (VbaFtpTransferMode)GM.ParseInteger(_Uri.GetParameter("TransferMode")); }
            set { _Uri.SetParameter("TransferMode", Convert.ToInt32(value).ToString()); }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Sets the FTP defaults on the initial URI: port 21, stream mode, ASCII representation, no
        /// recursion, flat paths, passive transfer and overwrite on.
        /// </summary>
        public VbaFtpClient()
        {
            // The license key is assigned before any QuickFtp call this instance can make.
            Licenser.LicenseKey = "<XCEED-FTP-LICENSE-KEY>";

            Port = 21;
            TransferMode = VbaFtpTransferMode.Stream;
            RepresentationType = VbaFtpRepresentationType.Ascii;
            Recursive = false;
            PreservePaths = false;
            PassiveTransfer = true;
            Overwrite = true;
        }
        #endregion

        #region Methods
        
        /// <summary>
        /// Assigns a server Uri object to the client.
        /// </summary>
        /// <param name="uri"></param>
        public void SetServer(object uri)
        {
            // A null argument keeps the current server settings unchanged.
            if (uri == null) return;
            // A ServerUri argument replaces the settings wholesale, including its own port. No
            // default port is applied in this case.
            if (uri is ServerUri)
            {
                _Uri = (uri as ServerUri).Clone();
                return;
            }

            // Any other value is converted to text and parsed as a URI string. Options set earlier
            // through properties are not reapplied to it.
            _Uri = new ServerUri(Convert.ToString(uri));

            // Did URI provide a port overriding default value?
            if (!S.Trim(ServerUri.GetFragment(Convert.ToString(uri), 0)).Contains(":"))
            {
                // Set default port
                _Uri.Port = 21;
            }
        }

        /// <summary>
        /// Gets the authentication method.
        /// </summary>
        AuthenticationMethod AuthenticationMethod
        {
            // Only the SslEnabled flag picks the method: SslAuth when set, None otherwise.
            get
            {
                if (!SslEnabled) return AuthenticationMethod.None;
                return AuthenticationMethod.SslAuth;
            }
        }
        
        /// <summary>
        /// Uploads the local file to the FTP server.
        /// </summary>
        /// <param name="file">A string value containing the file name(s) to upload, multiple file names can be specified as a string of file names separated by comma or semi-colon.</param>
        /// <param name="remotePath">A string value containing the FTP server path to upload file(s) to.</param>
        /// <returns>A boolean value equal to True if operation was successful.</returns>
        public bool UploadFile(string file, string remotePath)
        {
            // Commas take precedence over semicolons. "a.txt;b.txt" yields two names, but
            // "a.txt,b;c" splits only on the comma into "a.txt" and "b;c". Empty entries are
            // dropped, so "a.txt;;b.txt" still yields two. file must not be null, because Contains
            // is called on it directly.
            if (!file.Contains(","))
            {
                // A name with no separator is passed as a one-item collection.
                return UploadFiles((file.Contains(";")) ?
                new StringCollection(file, ";", SplitOptions.RemoveEmptyEntries) :
                    new StringCollection(new[] { file }), remotePath);
            }

            // Base class for array of files
            return UploadFiles(new StringCollection(file, ",", SplitOptions.RemoveEmptyEntries), remotePath);
        }

        /// <summary>
        /// Downloads the file from the FTP server to the local machine.
        /// </summary>
        /// <param name="file">A string value containing the file name(s) to download, multiple file names can be specified as a string of file names separated by comma or semi-colon.</param>
        /// <param name="localPath">A string value containing the local path to download file(s) to.</param>
        /// <returns>A boolean value equal to True if operation was successful.</returns>
        public bool DownloadFile(string file, string localPath)
        {
            // Splitting follows the same rules as UploadFile: commas win over semicolons, and
            // empty entries are dropped.
            if (!file.Contains(","))
            {
                return DownloadFiles((file.Contains(";")) ?
                new StringCollection(file, ";", SplitOptions.RemoveEmptyEntries) :
                    new StringCollection(new[] { file }), localPath);
            }

            // Base class for array of files
            return DownloadFiles(new StringCollection(file, ",", SplitOptions.RemoveEmptyEntries), localPath);
        }

        /// <summary>
        /// Deletes the given file on the FTP server.
        /// </summary>
        /// <param name="file">A string value containing the file name(s) to delete, multiple file names can be specified as a string of file names separated by comma or semi-colon.</param>
        /// <returns>A boolean value equal to True if operation was successful.</returns>
        public bool DeleteFile(string file)
        {
            // Splitting follows the same rules as UploadFile: commas win over semicolons, and
            // empty entries are dropped.
            if (!file.Contains(","))
            {
                return DeleteFiles((file.Contains(";")) ?
                new StringCollection(file, ";", SplitOptions.RemoveEmptyEntries) :
                    new StringCollection(new[] { file }));
            }

            // Base class for array of files
            return DeleteFiles(new StringCollection(file, ",", SplitOptions.RemoveEmptyEntries));
        }

        /// <summary>
        /// Gets a collection of file names on a specified server location.
        /// </summary>
        /// <param name="remotePath">A string value containing the FTP server path to retrieve information from.</param>
        /// <returns>A collection of file names on the server.</returns>
        public StringCollection GetFileNames(string remotePath)
        {
            StringCollection _List = new StringCollection();

            // Cleared first, so HasException afterwards reflects only this call.
            ClearException();
            try
            {
                // The Vba enum values are cast by number to the Xceed RepresentationType and
                // TransferMode enums, so their numeric values must stay aligned. Recursive is
                // passed through, so with it set the listing includes subfolders.
                QuickFtpItem[] GetItems = QuickFtp.GetFtpContents(Server, Port,
                                                Username, Password, AuthenticationMethod,
                                                VerificationFlags.None, null, DataChannelProtection.None,
                                                false, null, Timeout, PassiveTransfer, (RepresentationType)RepresentationType,
                                                null, remotePath, Recursive, null, null, null, (TransferMode)TransferMode, null);

                // Failures are not thrown. They are stored in _Exception, and the caller gets
                // whatever was added before the failure, possibly an empty list.
                foreach (QuickFtpItem Item in GetItems)
                {
                    // Directories, devices and temporary items are skipped, so only plain files
                    // are listed. With Recursive on, files of the same name in different
                    // subfolders give identical entries here; GetFiles keeps them apart by full
                    // name.
                    if ((Item.Attributes & (FileAttributes.Directory | FileAttributes.Device | FileAttributes.Temporary)) == 0)
                    {
                        _List.Add(Item.Name);
                    }
                }
            }
            catch (Exception ex)
            {
                _Exception = ex;
            }

            return _List;
        }
        
        /// <summary>
        /// Gets a collection of full file names on a specified server location.
        /// </summary>
        /// <param name="remotePath">A string value containing the FTP server path to retrieve information from.</param>
        /// <returns>A collection of full file names on the server.</returns>
        public StringCollection GetFiles(string remotePath)
        {
            StringCollection _List = new StringCollection();

            ClearException();
            try
            {
                QuickFtpItem[] GetItems = QuickFtp.GetFtpContents(Server, Port,
                                                Username, Password, AuthenticationMethod,
                                                VerificationFlags.None, null, DataChannelProtection.None,
                                                false, null, Timeout, PassiveTransfer, (RepresentationType)RepresentationType,
                                                null, remotePath, Recursive, null, null, null, (TransferMode)TransferMode, null);

                // Uses the same filter as GetFileNames, but returns FullName instead of Name.
                foreach (QuickFtpItem Item in GetItems)
                {
                    if ((Item.Attributes & (FileAttributes.Directory | FileAttributes.Device | FileAttributes.Temporary)) == 0)
                    {
                        _List.Add(Item.FullName);
                    }
                }
            }
            catch (Exception ex)
            {
                _Exception = ex;
            }

            return _List;
        }
        
        /// <summary>
        /// Gets a collection of folder names on a specified server location.
        /// </summary>
        /// <param name="remotePath">A string value containing the FTP server path to retrieve information from.</param>
        /// <returns>A collection of folder names on the server.</returns>
        public StringCollection GetFolderNames(string remotePath)
        {
            StringCollection _List = new StringCollection();

            ClearException();
            try
            {
                QuickFtpItem[] GetItems = QuickFtp.GetFtpContents(Server, Port,
                                                Username, Password, AuthenticationMethod,
                                                VerificationFlags.None, null, DataChannelProtection.None,
                                                false, null, Timeout, PassiveTransfer, (RepresentationType)RepresentationType,
                                                null, remotePath, Recursive, null, null, null, (TransferMode)TransferMode, null);

                // An empty or null listing returns an empty collection without setting an
                // exception.
                if (GetItems != null && GetItems.Length > 0)
                {
                    foreach (QuickFtpItem Item in GetItems)
                    {
                        // Only the Directory flag is tested. A directory that is also marked
                        // temporary or as a device is still listed.
                        if ((Item.Attributes & FileAttributes.Directory) == FileAttributes.Directory)
                        {
                            _List.Add(Item.Name);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _Exception = ex;
            }

            return _List;
        }
        
        /// <summary>
        /// Gets a collection of full folder names on a specified server location.
        /// </summary>
        /// <param name="remotePath">A string value containing the FTP server path to retrieve information from.</param>
        /// <returns>A collection of full folder names on the server.</returns>
        public StringCollection GetFolders(string remotePath)
        {
            StringCollection _List = new StringCollection();

            ClearException();
            try
            {
                QuickFtpItem[] GetItems = QuickFtp.GetFtpContents(Server, Port,
                                                Username, Password, AuthenticationMethod,
                                                VerificationFlags.None, null, DataChannelProtection.None,
                                                false, null, Timeout, PassiveTransfer, (RepresentationType)RepresentationType,
                                                null, remotePath, Recursive, null, null, null, (TransferMode)TransferMode, null);

                // An empty or null listing returns an empty collection without setting an
                // exception.
                if (GetItems != null && GetItems.Length > 0)
                {
                    foreach (QuickFtpItem Item in GetItems)
                    {
                        if ((Item.Attributes & FileAttributes.Directory) == FileAttributes.Directory)
                        {
                            _List.Add(Item.FullName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _Exception = ex;
            }

            return _List;
        }
        
        /// <summary>
        /// Clears any exception that might have occurred.
        /// </summary>
        public void ClearException()
        {
            _Exception = null;
        }

        /// <summary>
        /// Returns true if an exception is occurred.
        /// </summary>
        public bool HasException
        {
            get { return (_Exception != null); }
        }

        /// <summary>
        /// Gets the last error that was occurred during processing.
        /// </summary>
        public ExceptionEventArgs Exception
        {
            // A new ExceptionEventArgs wrapper is built on every read. It is null when no
            // exception is stored.
            get { return (_Exception != null) ? new ExceptionEventArgs(_Exception) : null; }
        }
        #endregion
    }
}
