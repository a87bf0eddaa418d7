/*
 * Keeps an on-disk store per server, keyed by the server's address and port, with a subfolder
 * named by the server's build version. The constructor calls Initialize, which roots StoreBase at
 * the server's Service folder, makes sure the uri has a version, removes old version folders, and
 * then re-roots into the version folder. ClearStore deletes one server's folder or the whole
 * application store.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Web.Services;
using System.Web.Services.Protocols;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using Microsoft.Web.Services3.Design;

using Strings = ObteTo.Gdm.Core.Strings;


namespace ObteTo.Gdm.API
{
    // CLASS FOR THE PER-SERVER SERVICE STORE
    [ComVisible(false)]
    public class ServiceStore : StoreBase
    {
        // INITIALIZE THE SERVICE STORE
        private void Initialize(ServerUri uri)
        {
            base.Initialize(AppInfo.Acronym + "\\" + Strings.Replace(Strings.Trim(uri.GetServerIPAddress()), ':', string.Empty, 1, -1) + "." + Convert.ToString(uri.Port) + "\\Service");

            // Each early return leaves the store rooted at the Service folder rather than at a
            // version subfolder.
            if (!base.HasAccess)
                return;
            if (!uri.HasVersion)
                uri.InitializeVersion();
            if (!uri.HasVersion)
                return;

            // Old folders are purged only when this build has no folder yet and more than two
            // subfolders exist.
            if (!base.DirectoryExists(uri.BuildVersion) && base.GetDirectoryNames().Length > 2)
            {
                foreach (string directoryName in base.GetDirectoryNames())
                {
                    StoreBase directory = base.GetDirectory(directoryName);
                    // Each folder's files are deleted before the folder itself.
                    foreach (string fileName in directory.GetFileNames())
                        directory.DeleteFile(fileName);
                    base.DeleteDirectory(directoryName);
                }
            }

            base.Initialize(base.Path + uri.BuildVersion);
        }

        // CLEAR THE STORE
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static void ClearStore()
        {
            ClearStore((ServerUri)null);
        }
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public static void ClearStore(ServerUri uri)
        {
            try
            {
                // A null uri clears everything under the acronym, and exceptions are swallowed, so
                // a failed clear goes unreported.
                StoreBase.ClearStore(ReferenceEquals(uri, null) ? AppInfo.Acronym : AppInfo.Acronym + "\\" + Strings.Replace(Strings.Trim(uri.GetServerIPAddress()), ':', string.Empty, 1, -1) + "." + Convert.ToString(uri.Port) + "\\Service", "*");
            }
            catch { }
        }

        // CONSTRUCTOR
        public ServiceStore(ServerUri uri)
        {
            this.Initialize(uri);
        }
    }
}
