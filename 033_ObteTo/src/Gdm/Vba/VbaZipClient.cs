/*
 * Gives COM scripts zip, unzip, list and remove operations over the QuickZip helpers, driven by
 * three option flags that default to true. Every operation first clears the stored exception and
 * then catches any failure into it instead of throwing. Success comes back as a bool, or for
 * GetContents as a collection that may be empty, so callers check HasException after each call.
 * File selections arrive as one string split on commas or semicolons, or as a ready
 * StringCollection, and pass through GetFileList.
 */
using System;
using System.Runtime.InteropServices;

using Xceed.Zip;
using Xceed.FileSystem.Quick;

using ObteTo.Gdm.Base;
using System.Collections.Generic;

namespace ObteTo.Gdm.Vba
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_VbaZipClient))]
    [Guid("CF046A08-3523-4B3F-B972-FD86B68E11F5")]
    public class VbaZipClient : _VbaZipClient
    {
        private bool _Overwrite = true;
        private bool _PreservePaths = true;
        private bool _Recursive = true;
        private Exception _Exception;

        public VbaZipClient()
        {
            // Sets the library's licence key on each construction, before any QuickZip call on
            // this object can run.
            Licenser.LicenseKey = "<XCEED_ZIP_LICENSE_KEY>";
        }

        public bool Recursive { get { return _Recursive; } set { _Recursive = value; } }
        public bool PreservePaths { get { return _PreservePaths; } set { _PreservePaths = value; } }
        public bool Overwrite { get { return _Overwrite; } set { _Overwrite = value; } }

        public bool Zip(string zipFile, object files)
        {
            ClearException();

            try
            {
                // Zip and Remove need an explicit file list, and null returns false without
                // recording an exception, while Unzip and GetContents treat null as "*.*".
                if (files != null)
                {
                    StringCollection fileList = GetFileList(files);

                    if (fileList != null && fileList.Count > 0)
                    {
                        // All three flags apply here; Remove and GetContents pass only Recursive.
                        QuickZip.Zip(zipFile, _Overwrite, _Recursive, _PreservePaths, fileList.ToArray());
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                _Exception = ex;
            }

            return false;
        }

        public bool Unzip(string zipFile, string location, object files = null)
        {
            ClearException();

            try
            {
                StringCollection fileList = GetFileList(files ?? "*.*");

                if (fileList != null && fileList.Count > 0)
                {
                    QuickZip.Unzip(zipFile, location, _Overwrite, _Recursive, _PreservePaths, fileList.ToArray());
                    return true;
                }
            }
            catch (Exception ex)
            {
                _Exception = ex;
            }

            return false;
        }

        public StringCollection GetContents(string zipFile, object files = null)
        {
            StringCollection collection = new StringCollection();

            ClearException();

            try
            {
                StringCollection fileList = GetFileList(files ?? "*.*");

                if (fileList != null && fileList.Count > 0)
                {
                    foreach (QuickZipItem item in QuickZip.GetZipContents(zipFile, _Recursive, fileList.ToArray()))
                    {
                        collection.Add(item.FullName);
                    }
                }
            }
            catch (Exception ex)
            {
                _Exception = ex;
            }

            // Items gathered before an exception are kept, so a partial list can come back while
            // HasException is true.
            return collection;
        }

        public bool Remove(string zipFile, object files)
        {
            ClearException();

            try
            {
                if (files != null)
                {
                    StringCollection fileList = GetFileList(files);

                    if (fileList != null && fileList.Count > 0)
                    {
                        QuickZip.Remove(zipFile, _Recursive, fileList.ToArray());
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                _Exception = ex;
            }

            return false;
        }

        private StringCollection GetFileList(object files)
        {
            StringCollection fileList = null;

            // A comma anywhere wins over semicolons: "a.txt;b.txt,c.txt" splits into "a.txt;b.txt"
            // and "c.txt". A string with neither becomes a one-item list, and a string of only
            // separators gives an empty list, which callers treat as a plain false.
            if (files is string)
            {
                string fileString = (string)files;

                if (fileString.Contains(",") == true)
                {
                    fileList = new StringCollection(fileString, ",", SplitOptions.RemoveEmptyEntries);
                }
                else if (fileString.Contains(";") == true)
                {
                    fileList = new StringCollection(fileString, ";", SplitOptions.RemoveEmptyEntries);
                }
                else
                {
                    fileList = new StringCollection(new string[] { fileString });
                }
            }
            else if (files is StringCollection)
            {
                // The caller's collection is used as is, not copied; any other argument type
                // yields null, so the operation returns false with no exception recorded.
                fileList = (StringCollection)files;
            }

            return fileList;
        }

        public void ClearException()
        {
            _Exception = null;
        }

        public bool HasException { get { return (_Exception != null); } }
        /// <summary>
        /// Builds a new ExceptionEventArgs around the stored exception on each read.
        /// </summary>
        public ExceptionEventArgs Exception { get { return _Exception == null ? null : new ExceptionEventArgs(_Exception); } }
    }
}
