/*
 * Creates a temporary directory through WinGlobals.GetTempFolder on construction, hands out file
 * paths inside it, and deletes the directory with all its contents on Dispose.
 */
using System;
using System.IO;
using Ixbetia.WinAGL;

namespace ObteTo.Gdm
{
	public class TemporaryFolder : IDisposable
	{
		private readonly string _Path;

		public string Path
		{
			get { return _Path; }
		}

		public bool IsValid
		{
			get { return Directory.Exists(_Path); }
		}

		public TemporaryFolder() : this(null)
		{
		}

		public TemporaryFolder(string path) : this(path, string.Empty, string.Empty)
		{
		}

		public TemporaryFolder(string prefix, string suffix) : this(null, prefix, suffix)
		{
		}

		public TemporaryFolder(string path, string prefix, string suffix)
		{
			_Path = WinGlobals.GetTempFolder(path, prefix, suffix, true);
		}

		/// <summary>
		/// Uses an empty prefix and passes the single argument as the suffix.
		/// </summary>
		public string GetTemporaryFile(string extension)
		{
			return GetTemporaryFile(string.Empty, extension);
		}

		public string GetTemporaryFile(string prefix, string suffix)
		{
			return WinGlobals.GetTempFile(_Path, prefix, suffix);
		}

		public void Dispose()
		{
			try
			{
				// Any deletion failure is swallowed, so Dispose never throws, and a locked file
				// can leave the folder behind.
				if(IsValid)
				{
					Directory.Delete(_Path, true);
				}
			}
			catch
			{
			}
		}
	}
}
