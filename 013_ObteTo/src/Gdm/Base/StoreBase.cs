using System;
using System.ComponentModel;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Xml.Serialization;
using static ObteTo.Gdm.Core.CoreGlobals;
using IException = ObteTo.Gdm.Core.IException;
using Strings = ObteTo.Gdm.Core.Strings;

namespace ObteTo.Gdm.Base
{
    /// <summary>
    /// Defines a basic storage mechanism for isolated storage.
    /// </summary>
    [ComVisible(false)]
    public class StoreBase : IDisposable, IException
    {
        /// <summary>
        /// Gets the root path of the system.
        /// </summary>
        public static string StoreRootPath { get; } = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "IsolatedStorage");

        /// <summary>
        /// Gets all the files that match the specified filename, path, search pattern and options.
        /// </summary>
        /// <param name="filename">The file name to search for.</param>
        /// <param name="options">A bitwise combination of the enumeration values that specify whether to search the current directory only or all subdirectories</param>
        /// <returns>An array containing the filenames matching the specified arguments.</returns>
        public static string[] GetFiles(string filename, SearchOption options = SearchOption.TopDirectoryOnly)
            => GetFiles(StoreRootPath, filename, null, options);

        /// <summary>
        /// Gets all the files that match the specified filename, path, search pattern and options.
        /// </summary>
        /// <param name="filename">The file name to search for.</param>
        /// <param name="pattern">The pattern that defines the files to be included in the result.</param>
        /// <param name="options">A bitwise combination of the enumeration values that specify whether to search the current directory only or all subdirectories</param>
        /// <returns>An array containing the filenames matching the specified arguments.</returns>
        public static string[] GetFiles(string filename, string pattern, SearchOption options = SearchOption.TopDirectoryOnly)
            => GetFiles(StoreRootPath, filename, pattern, options);

        /// <summary>
        /// Gets all the files that match the specified filename, path, search pattern and options.
        /// </summary>
        /// <param name="path">The path from which to start searching.</param>
        /// <param name="filename">The file name to search for.</param>
        /// <param name="pattern">The pattern that defines the files to be included in the result.</param>
        /// <param name="options">A bitwise combination of the enumeration values that specify whether to search the current directory only or all subdirectories</param>
        /// <returns>An array containing the filenames matching the specified arguments.</returns>
        public static string[] GetFiles(string path, string filename, string pattern, SearchOption options = SearchOption.TopDirectoryOnly)
            => Directory.GetFiles(path, filename, options).Where(fp => string.IsNullOrEmpty(pattern) || Core.Strings.Like(fp, pattern, true)).ToArray();

        /// <summary>
        /// Method for deserializing an object from a serialized file, located in the local store.
        /// </summary>
        /// <typeparam name="T">The type of the object to be deserialized.</typeparam>
        /// <param name="path">The absolute path at which the serialized file is located.</param>
        /// <returns>If successful, the object if it exists or null, otherwise.</returns>
        public static T ReadContent<T>(string path)
            => ReadContent<T>(path, false);

        /// <summary>
        /// Method for deserializing an object from a serialized file, located in the local store.
        /// </summary>
        /// <typeparam name="T">The type of the object to be deserialized.</typeparam>
        /// <param name="path">The absolute path at which the serialized file is located.</param>
        /// <param name="compressed">A value indicating if the content should be decompressed before deserializing.</param>
        /// <returns>If successful, the object if it exists or null, otherwise.</returns>
        public static T ReadContent<T>(string path, bool compressed)
        {
            // Check for valid file
            if (!File.Exists(path)) return default;

            // Load bytes and decompress if needed
            byte[] data = File.ReadAllBytes(path);
            if (compressed)
            {
                Decompress(data, out byte[] decomp);
                data = decomp;
            }

            // XML Serialize object
            XmlSerializer ser = new XmlSerializer(typeof(T));
            return (T)ser.Deserialize(new MemoryStream(data));
        }


        private IsolatedStorageFile _Store;
        private Exception _Exception;
        private string _Folder;
        private string _Path;

        /// <summary>
        /// Method for reading a text from a file.
        /// </summary>
        /// <param name="path">The path to the text.</param>
        /// <returns>The text.</returns>
        public string ReadText(string path)
            => ReadText(path, false);

        /// <summary>
        /// Method for reading a text from a file.
        /// </summary>
        /// <param name="path">The path to the text.</param>
        /// <param name="compressed">A value indicating if the value should be deflate-compressed</param>
        /// <returns>The text.</returns>
        public string ReadText(string path, bool compressed)
        {
            ClearException();
            try
            {
                if (compressed)
                {
                    var file = OpenFile(path, FileAccess.Read);
                    if (file != null)
                    {
                        var data = new byte[Convert.ToInt32(file.Length)];
                        file.Read(data, 0, Convert.ToInt32(file.Length));
                        file.Close();
                        file.Dispose();
                        Decompress(data, out byte[] decomp);
                        return Encoding.UTF8.GetString(decomp);
                    }
                }
                else
                {
                    var sr = GetStreamReader(path);
                    if (sr != null)
                    {
                        var text = sr.ReadToEnd();
                        sr.Close();
                        sr.Dispose();
                        return text;
                    }
                }
            }
            catch (Exception e)
            {
                Exception = e;
            }
            return null;
        }

        /// <summary>
        /// Method for writing a text to a file.
        /// </summary>
        /// <param name="path">The path to the file.</param>
        /// <param name="data">The text to write.</param>
        /// <returns>True if successful, false otherwise.</returns>
        public bool WriteText(string path, string data)
            => WriteText(path, data, false);

        /// <summary>
        /// Method for writing a text to a file.
        /// </summary>
        /// <param name="path">The path to the file.</param>
        /// <param name="data">The text to write.</param>
        /// <param name="compressed">A value indicating if the value should be deflate-compressed</param>
        /// <returns>True if successful, false otherwise.</returns>
        public bool WriteText(string path, string data, bool compressed)
        {
            ClearException();
            try
            {
                if (compressed)
                {
                    // Inflate string to byte[]
                    Compress(Encoding.UTF8.GetBytes(data), out byte[] comp);

                    // Save bytes
                    var file = CreateFile(path, FileAccess.Write);
                    if (file != null)
                    {
                        file.Write(comp, 0, comp.Length);
                        file.Close();
                        file.Dispose();
                        return true;
                    }
                }
                else
                {
                    var sw = GetStreamWriter(path);
                    if (sw != null)
                    {
                        sw.Write(data);
                        sw.Close();
                        sw.Dispose();
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                Exception = e;
            }
            return false;
        }

        /// <summary>
        /// Method for deserializing a legacy object using Binary Deserialization, located in the local store.
        /// </summary>
        /// <param name="path">The absolute path at which the serialized file is located, with or without extension.</param>
        /// <returns>If successful, the object if it exists or null, otherwise.</returns>
        public object ReadObject(string path)
            => ReadObject(path, false);

        /// <summary>
        /// Method for deserializing a legacy object using Binary Deserialization, located in the local store.
        /// </summary>
        /// <param name="path">The absolute path at which the serialized file is located, with or without extension.</param>
        /// <param name="compressed">A value indicating if the content should be decompressed before deserializing.</param>
        /// <returns>If successful, the object if it exists or null, otherwise.</returns>
        public object ReadObject(string path, bool compressed)
        {
            ClearException();
            try
            {
                // Open file, if it exists
                var file = OpenFile(path, FileAccess.Read);
                if (file != null)
                {
                    byte[] data = new byte[Convert.ToInt32(file.Length)];
                    file.Read(data, 0, Convert.ToInt32(file.Length));
                    file.Dispose();
                    file.Close();

                    if (compressed)
                    {
                        Decompress(data, out byte[] decomp);
                        data = decomp;
                    }

                    // Deserialize object
                    BinaryFormatter bin = new BinaryFormatter();
                    return bin.Deserialize(new MemoryStream(data));
                }
            }
            catch (Exception e)
            {
                Exception = e;
            }
            return null;
        }

        /// <summary>
        /// Method for serializing a legacy object using Binary Serialization, located in the local store.
        /// </summary>
        /// <param name="path">The absolute path to the file.</param>
        /// <param name="data">The object that will be serialized.</param>
        /// <returns>True if successful, false otherwise.</returns>
        public bool WriteObject(string path, object data)
            => WriteObject(path, data, false);

        /// <summary>
        /// Method for serializing a legacy object using Binary Serialization, located in the local store.
        /// </summary>
        /// <param name="path">The absolute path to the file.</param>
        /// <param name="data">The object that will be serialized.</param>
        /// <param name="compressed">A value indicating if the resulting serialized object should be compressed</param>
        /// <returns>True if successful, false otherwise.</returns>
        public bool WriteObject(string path, object data, bool compressed)
        {
            ClearException();
            try
            {
                // Serialize
                using (var memory = new MemoryStream())
                {
                    var bin = new BinaryFormatter();
                    bin.Serialize(memory, data);
                    byte[] buffer;

                    // Compress if needed
                    if (compressed)
                        Compress(memory.ToArray(), out buffer);
                    else
                        buffer = memory.ToArray();

                    // Save file
                    var file = CreateFile(path, FileAccess.Write);
                    if (file != null)
                    {
                        file.Write(buffer, 0, buffer.Length);
                        file.Close();
                        file.Dispose();
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                Exception = e;
            }
            return false;
        }

        /// <summary>
        /// Method for deserializing an object using XML Deserialization, located in the local store.
        /// </summary>
        /// <typeparam name="T">The type of the deserialized object.</typeparam>
        /// <param name="path">The absolute path to the file.</param>
        /// <returns>If successful, the object if it exists or null, otherwise.</returns>
        public T ReadData<T>(string path)
            => ReadData<T>(path, false);

        /// <summary>
        /// Method for deserializing an object using XML Deserialization, located in the local store.
        /// </summary>
        /// <typeparam name="T">The type of the deserialized object.</typeparam>
        /// <param name="path">The absolute path to the file.</param>
        /// <param name="compressed">A value indicating if the content should be decompressed before deserializing.</param>
        /// <returns>If successful, the object if it exists or null, otherwise.</returns>
        public T ReadData<T>(string path, bool compressed)
        {
            var deserialized = ReadSerialized(path, typeof(T), compressed);
            if (deserialized is T data) return data;
            return default;
        }

        /// <summary>
        /// Method for deserializing an object using XML Deserialization, located in the local store.
        /// </summary>
        /// <param name="path">The absolute path to the file.</param>
        /// <param name="type">The type of the deserialized object.</param>
        /// <returns>If successful, the object if it exists or null, otherwise.</returns>
        public object ReadSerialized(string path, Type type)
            => ReadSerialized(path, type, false);

        /// <summary>
        /// Method for deserializing an object using XML Deserialization, located in the local store.
        /// </summary>
        /// <param name="path">The absolute path to the file.</param>
        /// <param name="type">The type of the deserialized object.</param>
        /// <param name="compressed">A value indicating if the content should be decompressed before deserializing.</param>
        /// <returns>If successful, the object if it exists or null, otherwise.</returns>
        public object ReadSerialized(string path, Type type, bool compressed)
        {
            ClearException();
            try
            {
                // Open file, if exists
                var file = OpenFile(path, FileAccess.Read);
                if (file != null)
                {
                    byte[] data = new byte[Convert.ToInt32(file.Length)];
                    file.Read(data, 0, Convert.ToInt32(file.Length));
                    file.Dispose();
                    file.Close();

                    if (compressed)
                    {
                        Decompress(data, out byte[] decomp);
                        data = decomp;
                    }

                    // XML Serialize object
                    XmlSerializer ser = new XmlSerializer(type);
                    return ser.Deserialize(new MemoryStream(data));
                }
            }
            catch (Exception e)
            {
                Exception = e;
            }
            return null;
        }

        /// <summary>
        /// Method for serializing an object using XML Serialization, located in the local store.
        /// </summary>
        /// <typeparam name="T">Defines the type of the serialized object.</typeparam>
        /// <param name="path">The absolute path at which the serialized file will be located.</param>
        /// <param name="data">The serialized object.</param>
        /// <returns>True if successful, false otherwise.</returns>
        public bool WriteData<T>(string path, T data)
            => WriteData(path, data, false);

        /// <summary>
        /// Method for serializing an object using XML Serialization, located in the local store.
        /// </summary>
        /// <typeparam name="T">Defines the type of the serialized object.</typeparam>
        /// <param name="path">The absolute path at which the serialized file will be located.</param>
        /// <param name="data">The serialized object.</param>
        /// <param name="compressed">A value indicating if the resulting serialized object should be compressed</param>
        /// <returns>True if successful, false otherwise.</returns>
        public bool WriteData<T>(string path, T data, bool compressed)
            => WriteSerialized(path, data, typeof(T), compressed);

        /// <summary>
        /// Method for serializing an object using XML Serialization, located in the local store.
        /// </summary>
        /// <param name="path">The absolute path at which the serialized file will be located.</param>
        /// <param name="data">The serialized object.</param>
        /// <param name="type">Defines the type of the serialized object.</param>
        /// <returns>True if successful, false otherwise.</returns>
        public bool WriteSerialized(string path, object data, Type type)
            => WriteSerialized(path, data, type, false);

        /// <summary>
        /// Method for serializing an object using XML Serialization, located in the local store.
        /// </summary>
        /// <param name="path">The absolute path at which the serialized file will be located.</param>
        /// <param name="data">The serialized object.</param>
        /// <param name="type">Defines the type of the serialized object.</param>
        /// <param name="compressed">A value indicating if the resulting serialized object should be compressed</param>
        /// <returns>True if successful, false otherwise.</returns>
        public bool WriteSerialized(string path, object data, Type type, bool compressed)
        {
            ClearException();
            try
            {
                // Serialize object
                using (var memory = new MemoryStream())
                {
                    var ser = new XmlSerializer(type);
                    ser.Serialize(memory, data);
                    byte[] buffer;

                    // Compress if needed
                    if (compressed)
                        Compress(memory.ToArray(), out buffer);
                    else buffer = memory.ToArray();

                    // Save file
                    var file = CreateFile(path, FileAccess.Write);
                    if (file != null)
                    {
                        file.Write(buffer, 0, buffer.Length);
                        file.Close();
                        file.Dispose();
                        return true;
                    }
                }
            }
            catch (Exception e)
            {
                Exception = e;
            }
            return false;
        }

        /// <summary>
        /// Method for reading bytes from a file, located in the local store.
        /// </summary>
        /// <param name="path">The absolute path to the file.</param>
        /// <returns>If successfull, a memory stream containing the data read, or null otherwise.</returns>
        public MemoryStream ReadStream(string path)
        {
            ClearException();
            try
            {
                // Open file
                var file = OpenFile(path, FileAccess.Read);
                if (file != null)
                {
                    byte[] data = new byte[Convert.ToInt32(file.Length)];
                    file.Read(data, 0, Convert.ToInt32(file.Length));
                    file.Close();
                    file.Dispose();

                    // Return bytes for further processing
                    return new MemoryStream(data);
                }
            }
            catch (Exception e)
            {
                Exception = e;
            }
            return null;
        }

        /// <summary>
        /// Method for writing a stream to a file, located in the local store.
        /// </summary>
        /// <param name="path">The absolute path to the file.</param>
        /// <param name="stream">The stream containing the data to be saved.</param>
        /// <returns>True if successful, false otherwise.</returns>
        public bool WriteStream(string path, MemoryStream stream)
        {
            ClearException();
            try
            {
                var data = stream.ToArray();
                var file = CreateFile(path, FileAccess.Write);
                if (file != null)
                {
                    file.Write(data, 0, data.Length);
                    file.Close();
                    file.Dispose();
                    return true;
                }
            }
            catch (Exception e)
            {
                Exception = e;
            }
            return false;
        }

        /// <summary>
        /// Method for reading bytes from a file, located in the local store.
        /// </summary>
        /// <param name="path">The absolute path to the file.</param>
        /// <returns>If successfull, the data read, or null otherwise.</returns>
        public byte[] ReadBytes(string path)
        {
            ClearException();
            try
            {
                // Open file
                var file = OpenFile(path, FileAccess.Read);
                if (file != null)
                {
                    byte[] data = new byte[Convert.ToInt32(file.Length)];
                    file.Read(data, 0, data.Length);
                    file.Close();
                    file.Dispose();

                    // Return bytes for further processing
                    return data;
                }
            }
            catch (Exception e)
            {
                Exception = e;
            }
            return new byte[0];
        }

        /// <summary>
        /// Method for writing bytes to a file, located in the local store.
        /// </summary>
        /// <param name="path">The absolute path to the file.</param>
        /// <param name="data">The byte array to save.</param>
        /// <returns>True if successful, false otherwise.</returns>
        public bool WriteBytes(string path, byte[] data)
        {
            ClearException();
            try
            {
                var file = CreateFile(path, FileAccess.Write);
                if (file != null)
                {
                    file.Write(data, 0, data.Length);
                    file.Close();
                    file.Dispose();
                    return true;
                }
            }
            catch (Exception e)
            {
                Exception = e;
            }
            return false;
        }

        /// <summary>
        /// Method for obtaining a stream reader after opening a file for reading.
        /// </summary>
        /// <param name="path">The file to be opened for reading.</param>
        /// <returns>A System.IO.StreamReader on success, or null otherwise.</returns>
        public StreamReader GetStreamReader(string path)
        {
            ClearException();
            try
            {
                // Open file, if exists
                var file = OpenFile(path, FileAccess.Read);
                if (file != null) return new StreamReader(file as Stream);
            }
            catch (Exception e)
            {
                Exception = e;
            }
            return null;
        }

        /// <summary>
        /// Method for obtaining a stream writer after opening a file for writing.
        /// </summary>
        /// <param name="path">The file to be opened for writing.</param>
        /// <returns>A System.IO.StreamWriter on success, or null otherwise.</returns>
        public StreamWriter GetStreamWriter(string path)
        {
            ClearException();
            try
            {
                // Open file, if exists
                var file = CreateFile(path, FileAccess.Write);
                if (file != null) return new StreamWriter(file as Stream);
            }
            catch (Exception e)
            {
                Exception = e;
            }
            return null;
        }

        /// <summary>
        /// Gets the size of the file at the specified path.
        /// </summary>
        /// <param name="path">The path to the file.</param>
        /// <returns>The size of the file in bytes, or 0 if it does not exist or cannot be read.</returns>
        public int GetFileSize(string path)
        {
            ClearException();
            if (!FileExists(path)) return 0;
            try
            {
                using (var file = OpenFile(path, FileAccess.Read))
                {
                    if (file != null) return Convert.ToInt32(file.Length);
                }
            }
            catch (Exception e)
            {
                Exception = e;
            }
            return 0;
        }

        /// <summary>
        /// Check if the specified path exists.
        /// </summary>
        /// <param name="path">The path to be checked.</param>
        /// <returns>True if it exists, false otherwise.</returns>
        public bool FileExists(string path)
        {
            ClearException();
            if (!HasAccess) return false;
            try
            {
                if (_Folder != null) path = _Path + Strings.Trim(path);
                return _Store.GetFileNames(Strings.Trim(path)).Length == 1;
            }
            catch (Exception e)
            {
                Exception = e;
            }
            return false;
        }

        /// <summary>
        /// Gets a value indicating if the store has saved files.
        /// </summary>
        public bool HasFiles => GetFileNames().Length > 0;

        /// <summary>
        /// Obtain all file names found on the store.
        /// </summary>
        /// <returns>An array containing all file names found on the store.</returns>
        public string[] GetFileNames() => GetFileNames("*");

        /// <summary>
        /// Obtain all file names found on the store.
        /// </summary>
        /// <param name="pattern">The filter expression to be applied when searching.</param>
        /// <returns>An array containing all file names found on the store.</returns>
        public string[] GetFileNames(string pattern)
        {
            ClearException();
            if (!HasAccess) return new string[0];
            try
            {
                if (_Folder != null) pattern = _Path + pattern;
                return _Store.GetFileNames(pattern);
            }
            catch (Exception e)
            {
                Exception = e;
            }
            return new string[0];
        }

        /// <summary>
        /// Delete the file at the specified path.
        /// </summary>
        /// <param name="path">The file to be deleted.</param>
        /// <returns>True if successful, false otherwise.</returns>
        public bool DeleteFile(string path)
        {
            ClearException();
            if (!HasAccess) return false;
            try
            {
                if (_Folder != null) path = _Path + path;
                _Store.DeleteFile(path);
                return true;
            }
            catch (Exception e)
            {
                Exception = e;
            }
            return false;
        }

        /// <summary>
        /// Method for opening and obtaining a file in a local store.
        /// </summary>
        /// <param name="path">The file to open, relative to the user store.</param>
        /// <returns>A System.IDisposable object that represents the opened file.</returns>
        public IsolatedStorageFileStream OpenFile(string path)
            => OpenFile(path, access: FileAccess.ReadWrite);

        /// <summary>
        /// Method for opening and obtaining a file in a local store.
        /// </summary>
        /// <param name="path">The file to open, relative to the user store.</param>
        /// <param name="access">The requested access mode for the file.</param>
        /// <returns>A System.IDisposable object that represents the opened file.</returns>
        public IsolatedStorageFileStream OpenFile(string path, FileAccess access)
            => OpenFile(path, access, access.HasFlag(FileAccess.Write) ? FileShare.Read : FileShare.ReadWrite);

        /// <summary>
        /// Method for opening and obtaining a file in a local store.
        /// </summary>
        /// <param name="path">The file to open, relative to the user store.</param>
        /// <param name="access">The requested access mode for the file.</param>
        /// <param name="fileShare">The requested sharing mode for the file.</param>
        /// <returns>A System.IDisposable object that represents the opened file.</returns>
        public IsolatedStorageFileStream OpenFile(string path, FileAccess access, FileShare fileShare)
            => CreateFile(path, FileMode.Open, access, fileShare);

        /// <summary>
        /// Method for creating and obtaining a file in an local store.
        /// </summary>
        /// <param name="path">The file to create, relative to the user store.</param>
        /// <returns>A System.IDisposable object that represents the created file.</returns>
        public IsolatedStorageFileStream CreateFile(string path)
            => CreateFile(path, access: FileAccess.ReadWrite);

        /// <summary>
        /// Method for creating and obtaining a file in an local store.
        /// </summary>
        /// <param name="path">The file to create, relative to the user store.</param>
        /// <param name="access">The requested access mode for the file.</param>
        /// <returns>A System.IDisposable object that represents the created file.</returns>
        public IsolatedStorageFileStream CreateFile(string path, FileAccess access)
            => CreateFile(path, access, access.HasFlag(FileAccess.Write) ? FileShare.Read : FileShare.ReadWrite);

        /// <summary>
        /// Method for creating and obtaining a file in an local store.
        /// </summary>
        /// <param name="path">The file to create, relative to the user store.</param>
        /// <param name="access">The requested access mode for the file.</param>
        /// <param name="fileShare">The requested sharing mode for the file.</param>
        /// <returns>A System.IDisposable object that represents the created file.</returns>
        public IsolatedStorageFileStream CreateFile(string path, FileAccess access, FileShare fileShare)
            => CreateFile(path, FileMode.Create, access, fileShare);

        /// <summary>
        /// Method for creating and obtaining a file in an local store.
        /// </summary>
        /// <param name="path">The file to create, relative to the user store.</param>
        /// <param name="fileMode">The requested file mode.</param>
        /// <param name="access">The requested access mode for the file.</param>
        /// <param name="fileShare">The requested sharing mode for the file.</param>
        /// <returns>A System.IDisposable object that represents the created file.</returns>
        public IsolatedStorageFileStream CreateFile(string path, FileMode fileMode, FileAccess access, FileShare fileShare)
        {
            ClearException();
            if (!HasAccess) return null;
            try
            {
                if (_Folder != null) path = _Path + path;
                return new IsolatedStorageFileStream(path, fileMode, access, fileShare, _Store);
            }
            catch (Exception e)
            {
                Exception = e;
            }
            return null;
        }

        /// <summary>
        /// Check if the specified directory exists.
        /// </summary>
        /// <param name="path">The directory to be checked.</param>
        /// <returns>True if it exists, false otherwise.</returns>
        public bool DirectoryExists(string path)
        {
            ClearException();
            if (!HasAccess) return false;
            try
            {
                if (_Folder != null) path = _Path + Strings.Trim(path);
                return _Store.GetDirectoryNames(Strings.Trim(path)).Length == 1;
            }
            catch (Exception e)
            {
                Exception = e;
            }
            return false;
        }

        /// <summary>
        /// Obtain a sub-store under this store for the specified directory.
        /// </summary>
        /// <param name="path">The path from the root directory to the sub-store.</param>
        /// <returns>A <see cref="StoreBase"/> sub-store.</returns>
        public StoreBase GetDirectory(string path)
        {
            ClearException();
            if (!HasAccess) return null;
            try
            {
                if (_Folder != null) path = _Path + Strings.Trim(path);
                return new StoreBase(path);
            }
            catch (Exception e)
            {
                Exception = e;
            }
            return null;
        }

        /// <summary>
        /// Gets a value indicating if the store has saved directories.
        /// </summary>
        public bool HasDirectories => GetDirectoryNames().Length > 0;

        /// <summary>
        /// Obtain all non empty directory names found on the store.
        /// </summary>
        /// <returns>An array containing all directory names found on the store.</returns>
        public string[] GetDirectoryNames() => GetDirectoryNames("*");

        /// <summary>
        /// Obtain all directory names found on the store based on a pattern.
        /// </summary>
        /// <param name="pattern">The filter expression to be applied when searching.</param>
        /// <returns>An array containing all directory names found on the store.</returns>
        public string[] GetDirectoryNames(string pattern)
        {
            ClearException();
            if (!HasAccess) return new string[0];
            try
            {
                if (_Folder != null) pattern = _Path + pattern;
                return _Store.GetDirectoryNames(pattern);
            }
            catch (Exception e)
            {
                Exception = e;
            }
            return new string[0];
        }

        /// <summary>
        /// Delete the directory at the specified path, including all files and sub-directories.
        /// </summary>
        /// <param name="path">The path to the directory to be deleted.</param>
        /// <returns>True if successful, false otherwise.</returns>
        public bool DeleteDirectory(string path)
        {
            ClearException();
            if (!HasAccess) return false;
            try
            {
                if (_Folder != null) path = _Path + path;
                _Store.DeleteDirectory(path);
                return true;
            }
            catch (Exception e)
            {
                Exception = e;
            }
            return false;
        }

        /// <summary>
        /// Creates a directory at the specified path.
        /// </summary>
        /// <param name="path">The path to be created.</param>
        /// <returns>True if successful, false otherwise.</returns>
        public bool CreateDirectory(string path)
        {
            ClearException();
            if (!HasAccess) return false;
            try
            {
                if (_Folder != null) path = _Path + path;
                _Store.CreateDirectory(path);
                return true;
            }
            catch (Exception e)
            {
                Exception = e;
            }
            return false;
        }

        /// <summary>
        /// Method for copying all files from a store to another store.
        /// </summary>
        /// <param name="source">The source store.</param>
        /// <param name="destination">The destination store.</param>
        /// <param name="overwrite">A value indicating if existed files will be overwritten.</param>
        /// <returns>True if successful, false otherwise.</returns>
        public static bool CopyStore(string source, string destination, bool overwrite = false)
        {
            try
            {
                CopyStore(new StoreBase(source), new StoreBase(destination), overwrite);
                return true;
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Method for copying all files from a store to another store.
        /// </summary>
        /// <param name="source">The source store.</param>
        /// <param name="destination">The destination store.</param>
        /// <param name="overwrite">A value indicating if existed files will be overwritten.</param>
        /// <remarks>If one of the store parameters is null, the operation is not performed.</remarks>
        public static void CopyStore(StoreBase source, StoreBase destination, bool overwrite = false)
        {
            if (source == null || destination == null) return;
            if (source.HasDirectories)
            {
                foreach (var dir in source.GetDirectoryNames())
                {
                    try
                    {
                        CopyStore(source.GetDirectory(dir), destination.GetDirectory(dir), overwrite);
                    }
                    catch { }
                }
            }

            if (!source.HasFiles) return;
            foreach (var path in source.GetFileNames().Where(p => overwrite || !destination.FileExists(p)))
            {
                try
                {
                    var r = source.GetStreamReader(path);
                    if (r != null)
                    {
                        var w = destination.GetStreamWriter(path);
                        r.BaseStream.CopyTo(w.BaseStream);
                        w.Close();
                    }
                    r.Close();
                }
                catch { }
            }
        }

        /// <summary>
        /// Method for clearing the user store, starting from a certain path including all sub-paths.
        /// </summary>
        /// <param name="path">The path from which to start deleting information.</param>
        /// <param name="pattern">A file pattern to be applied when deleting information.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void ClearStore(string path, string pattern)
        {
            try
            {
                using (var store = IsolatedStorageFile.GetUserStoreForAssembly())
                {
                    DeleteDirectories(store, path, pattern);
                    store.Close();
                }
            }
            catch { }
        }

        /// <summary>
        /// Recursive method for deleting directories and their contents.
        /// </summary>
        /// <param name="store">The store from which to delete directories.</param>
        /// <param name="path">The path from which to start clearing.</param>
        /// <param name="pattern">A file pattern to be applied when deleting information.</param>
        private static void DeleteDirectories(IsolatedStorageFile store, string path, string pattern)
        {
            if (!path.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString())) path += System.IO.Path.DirectorySeparatorChar;

            foreach (string dir in store.GetDirectoryNames(path + "*"))
                DeleteDirectories(store, path + dir, pattern);

            foreach (string file in store.GetFileNames(path + pattern))
            {
                store.DeleteFile(path + file);
            }

            foreach (string dir in store.GetDirectoryNames(path + "*"))
            {
                store.DeleteDirectory(path + dir);
            }
        }

        /// <summary>
        /// Gets a value indicating whether an exception has occurred.
        /// </summary>
        public bool HasException => _Exception != null;

        /// <summary>
        /// Clears any exceptions which might have occurred.
        /// </summary>
        public void ClearException() => _Exception = null;

        /// <summary>
        /// Gets the last exception that occurred.
        /// </summary>
        public Exception Exception { get => _Exception; protected internal set => _Exception = value; }

        /// <summary>
        /// Gets or sets the last exception that occurred.
        /// </summary>
        Exception IException.Exception { get => _Exception; set => _Exception = value; }

        /// <summary>
        /// Gets a value indicating if store access is available.
        /// </summary>
        public bool HasAccess => _Store != null;

        /// <summary>
        /// Gets the folder name to which this instance has access or null if the instance is assigned to the root folder.
        /// </summary>
        public string Folder => _Folder;

        /// <summary>
        /// Gets the path to which this instance has access or an empty string if the instance is assigned to the root folder.
        /// </summary>
        public string Path => _Path;

        /// <summary>
        /// Method for initializing the store.
        /// </summary>
        protected void Initialize()
        {
            ClearException();
            try
            {
                _Store = IsolatedStorageFile.GetUserStoreForAssembly();
            }
            catch (Exception e)
            {
                Exception = e;
            }
        }

        /// <summary>
        /// Method for initializing the store and assigning itself to a certain folder from the root directory.
        /// </summary>
        /// <param name="folder">The folder to which the instance will be assigned.</param>
        protected void Initialize(string folder)
        {
            ClearException();
            if (!HasAccess) return;
            try
            {
                if (DirectoryExists(folder))
                {
                    _Folder = Strings.Trim(folder);
                    _Path = _Folder + System.IO.Path.DirectorySeparatorChar;
                }
                else
                {
                    _Folder = Strings.Trim(folder);
                    _Store.CreateDirectory(_Folder);
                    _Path = _Folder + System.IO.Path.DirectorySeparatorChar;
                }
            }
            catch (Exception e)
            {
                Exception = e;
            }
        }

        /// <summary>
        /// Disposes of the store.
        /// </summary>
        public void Dispose()
        {
            if (_Store != null)
            {
                _Store.Close();
                _Store.Dispose();
                _Store = null;
            }
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Insantiates a new instance of the store.
        /// </summary>
        public StoreBase() => Initialize();


        /// <summary>
        /// Instantiates a new instance of the store and assigns the instance to a certain folder.
        /// If said folder does not exist, it is created.
        /// </summary>
        /// <param name="folder">The folder to which the instance will be assigned.</param>
        public StoreBase(string folder) : this() => Initialize(folder);

        /// <summary>
        /// Method for creating an already existing store.
        /// </summary>
        /// <param name="store">The store from which the new store will be created or assigned.</param>
        protected internal StoreBase(IsolatedStorageFile store)
        {
            _Store = store;
        }

        /// <summary>
        /// Method for creating an already existing store and assigning it to a specific folder.
        /// </summary>
        /// <param name="store">The store from which the new store will be created or assigned.</param>
        /// <param name="folder">The folder to which the instance will be assigned.</param>
        protected internal StoreBase(IsolatedStorageFile store, string folder)
        {
            _Store = store;
            Initialize(folder);
        }
    }
}
