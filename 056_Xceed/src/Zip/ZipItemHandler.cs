/*
 * Reads and writes one entry of a zip archive on top of the generic storage item handler. Both
 * directions layer streams in a fixed order. Reading goes base stream, then decryption, then
 * decompression, then a CRC check. Writing goes base stream, then encryption, then a compression
 * stream, which is returned. While data is written, the header's CRC and uncompressed size are
 * updated from the bytes passed in. Property setters change the shared ItemHeader in place and
 * call RequiresUpdate, and folders they change are marked persistent. WriteLocalHeader,
 * WriteDescriptorHeader and WriteCentralHeader then settle the descriptor flag, the item state and
 * the running totals of the end header.
 */
using System;
using System.IO;

using Xceed.Compression;
using Xceed.FileSystem;
using Xceed.Utils;
using Xceed.Utils.Exceptions;

using Xceed.Utils.Storage;
using Xceed.Utils.Streams;

namespace Xceed.Zip
{
	internal sealed class ZipItemHandler :
		StorageItemHandler
	{
		/// <summary>
		/// Owning archive handler; it supplies the current disk, the last zip file for error
		/// reports and disk changes.
		/// </summary>
		private ZipHandler		m_zipHandler;
		private AbstractFile	m_tempFile;
		/// <summary>
		/// Header shared with the base class (the constructors assign it to m_item too), so every
		/// property reads and writes the stored entry directly.
		/// </summary>
		private ItemHeader		m_header;
		private bool			m_isRootFolder = false; 
		/// <summary>
		/// Number of times IncrementFullName has run; the first run builds m_copyTemplate.
		/// </summary>
		private int				m_copyIndex			   = 0;
		/// <summary>
		/// A folder created from a name ending in a separator starts non-persistent; setting
		/// attributes, dates or a comment, or OnCreated, makes it persistent.
		/// </summary>
		private bool			m_folderPersistent     = true;
		private string			m_copyTemplate	   = String.Empty;
		// By default, all items are touched (will have their last access
		// time updated) when they are written in a stream. This is the
		// normal behavior, but when you are repairing, you do not always
		// want to touch the file (if container is damaged for ex.)
		private bool				m_touchFile = true;  

		/// <summary>
		/// Wraps an entry whose header already exists; a null handler or header throws
		/// ArgumentNullException.
		/// </summary>
		public ZipItemHandler( ZipHandler zipHandler, ItemHeader header) :
			base( zipHandler, header)
		{
			if( zipHandler == null )
				throw new ArgumentNullException( "zipHandler" );

			if( header == null )
				throw new ArgumentNullException( "header" );

			m_zipHandler = zipHandler;
			m_header = header;
		}

		/// <summary>
		/// A one-character full name is taken as the root folder, and only that case is passed as
		/// existing.
		/// </summary>
		public ZipItemHandler( ZipHandler zipHandler, string fullName) :
			this( zipHandler, fullName, (fullName.Length == 1) )
		{
		}

		/// <summary>
		/// Builds a fresh ItemHeader from the name. The root test repeats the one-character rule,
		/// so "/" or "\" (whichever is the separator) yields a root item.
		/// </summary>
		public ZipItemHandler( ZipHandler zipHandler, string fullName, bool exists) :
			base( zipHandler, exists)
		{
			if( zipHandler == null )
				throw new ArgumentNullException( "zipHandler" );

			if( fullName == null )
				throw new ArgumentNullException( "fullName" );

			m_zipHandler = zipHandler;
			m_item = m_header = new ItemHeader( fullName );
			m_isRootFolder = (fullName.Length == 1);

			if( fullName.EndsWith( Path.DirectorySeparatorChar.ToString() ) )
				m_folderPersistent = false;
		}

		public override bool IsRootFolder
		{
			get
			{
				return m_isRootFolder;
			}
		}

		/// <summary>
		/// Never rejects a path for length.
		/// </summary>
		protected override bool FullNameTooLong( string path, string name )
		{
			return false;
		}

		/// <summary>
		/// For a multi-disk archive, switches to the disk that holds this entry's local header
		/// before reading, then tells the header's storage location about the new disk and file.
		/// </summary>
		protected override void OnPreparingStorageOpenRead( FileSystemEventsSession session, FileShare share, object context )
		{
			base.OnPreparingStorageOpenRead( session, share, context );
			// change the disk if necessary
			if( m_zipHandler.CurrentDiskNumber != m_header.LocalHeaderDisk )
			{
				m_zipHandler.ChangeDisk( session as ZipEventsSession, m_header.LocalHeaderDisk, DiskRequiredReason.Reading );
				m_header.Location.Storage.DiskChanged( false, m_zipHandler.CurrentDiskNumber, m_zipHandler.CurrentZipFile );
			}
		}

		/// <summary>
		/// The context is the decryption password. An encrypted entry with an empty password throws
		/// before any stream is built.
		/// </summary>
		protected override Stream OnPreparingReadStream( FileSystemEventsSession session, FileShare share, Stream innerStream, object context )
		{
			string decryptionPassword = (string)context;
			innerStream = base.OnPreparingReadStream( session, share, innerStream, context );
			try
			{
				bool validate = true;
				if( this.Encrypted )
				{
					if( decryptionPassword.Length == 0 )
						throw new InvalidDecryptionPasswordException( "The decryption password is empty." , m_zipHandler.LastZipFile );

					switch (m_header.EncryptionMethod)
					{
						case EncryptionMethod.Compatible:
						{
							// "HasDescriptorHeader" is only for items that use the Compatible encryption
							// (ZCrypt), so we initialize the verifier with the original encryption key only
							// if we have a descriptor header, else we recalculate and use the crc.
							long verifier = (m_header.HasDescriptorHeader) ? m_header.OriginalEncryptionKey : ((long)this.Crc32) >> 16;
							try
							{
								innerStream = new ZCryptStream( innerStream, decryptionPassword, verifier, false /*writing*/ );
							}
							catch( Xceed.Utils.Exceptions.ZCryptException )
							{
								// The decryptor reports a wrong password as ZCryptException, which
								// is rethrown as the zip-level password exception.
								throw new InvalidDecryptionPasswordException("The decryption password is invalid.");
							}
						}
						break;
						case EncryptionMethod.WinZipAes:
						{
							// The encryption strength (the length of the key/password) that was specified
							// when the File was encrypted is stored in the ItemHeader.
							Xceed.Zip.Licenser.VerifyLicense( Xceed.Utils.Licensing.FeatureID.WinZipAes );
							innerStream = new AesEncryptionStream( innerStream, decryptionPassword, m_header.EncryptionStrength, false /*writing*/ );
							// AES streams carry their own authentication code, so the CRC-checking
							// wrapper is skipped for them.
							validate = false; // the auth code is verified at the end of the stream
						}
						break;
						default:
						{
							throw new FileSystemInternalException("Unexpected encryption method.");
						}
					}
				}
	
				try
				{
					// LZMA needs both sizes up front for its decompressor. Every other method is
					// resolved by CompressedStream from the method and level.
					if( this.CompressionMethod != CompressionMethod.LZMA )
					{
						innerStream = new CompressedStream(innerStream, this.CompressionMethod, this.CompressionLevel);
					}
					else
					{
						long compressedSize = this.CompressedSize;
						long uncompressedSize = this.UncompressedSize;

						Decompressor decompressor = new ManagedLZMADecompressor( compressedSize, uncompressedSize, LZMAHeaderType.Zip );
						innerStream = new CompressedStream(innerStream, decompressor);
					}
				}
				catch( ArgumentException ae )
				{
					// An ArgumentException from building the decompressor means the stored method
					// is not supported, so it is reported as a bad zip structure.
					throw new InvalidZipStructureException("The file is compressed with an unknown compression method.", m_zipHandler.LastZipFile, ae);
				}
				
				if( validate )
				{
				// The outermost layer checks the decompressed bytes against the header CRC, cast
				// to int to match the constructor.
				return new ChecksumStream( innerStream, ChecksumType.CRC32, (int)Crc32 );
				}
				else
				return innerStream;
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// The context comes from OpenWrite. The returned stream wraps, from inside out, the base
		/// storage stream, optional encryption and compression.
		/// </summary>
		protected override Stream OnPreparingWriteStream( FileSystemEventsSession session, Stream stream, object _context )
		{
			OpenWriteContext context = (OpenWriteContext)_context;
			stream = base.OnPreparingWriteStream( session, stream, context );

			// Before doing anything verify the license.
			if( context.CompressionMethod == CompressionMethod.Deflated64 )
			{
				Xceed.Zip.Licenser.VerifyLicense( Xceed.Utils.Licensing.FeatureID.Deflate64 );
			}
			else if( ( context.CompressionMethod == CompressionMethod.BWT ) || ( context.CompressionMethod == CompressionMethod.BZip2 ) )
			{
				Xceed.Zip.Licenser.VerifyLicense( Xceed.Utils.Licensing.FeatureID.BZip2_BWT );
			}
			else if( context.CompressionMethod == CompressionMethod.PPMd )
			{
				Xceed.Zip.Licenser.VerifyLicense( Xceed.Utils.Licensing.FeatureID.PPMd );
			}

			CompressedStream cStream = null;
			Stream newStream = stream;

			try
			{
				// Encryption is applied only when a non-empty password was given; the method then
				// picks ZCrypt or AES.
				if( context.EncryptionPassword.Length > 0 )
				{
					switch (context.EncryptionMethod)
					{
						case EncryptionMethod.Compatible:
						{
							// The item dates are refreshed before the ZCrypt stream is built,
							// since, as noted elsewhere in this class, this method encrypts date
							// and time. Repair code can turn TouchFile off to keep the stored
							// dates.
							if( this.TouchFile == true )
							{
								m_header.LastModifiedDateTime = DateTime.Now;
								m_header.LastAccessedDateTime = m_header.LastModifiedDateTime;
							}
							newStream = new ZCryptStream( stream, context.EncryptionPassword, m_header.EncryptionKey, true /*writing*/ );
						}
						break;
						case EncryptionMethod.WinZipAes:
						{
							Xceed.Zip.Licenser.VerifyLicense( Xceed.Utils.Licensing.FeatureID.WinZipAes );
							newStream = new AesEncryptionStream( stream, context.EncryptionPassword, context.EncryptionStrength, true /*writing*/ );
						}
						break;
						default:
						{
							throw new FileSystemInternalException("Unexpected encryption method.");
						}
					}
				}

				if( context.CompressionMethod == CompressionMethod.LZMA )
				{
					// The header records that the LZMA data ends with an end marker, matching the
					// compressor created here.
					m_header.UsesLZMAEndOfStreamMarker = true;
						cStream = new CompressedStream(newStream, new ManagedLZMACompressor( context.CompressionLevel, LZMAHeaderType.Zip ));
				}
				else
				{
					cStream = new CompressedStream(newStream, context.CompressionMethod, context.CompressionLevel);
				}
			}
			catch (Exception ex)
			{
				// On failure the compression stream is closed if it exists, or else the stream
				// passed in. A CompressionException is wrapped as ZipIOException and anything else
				// is rethrown as is.
				if( cStream != null )
				{
					cStream.Close();
				}
				else if( stream != null )
					stream.Close();

				if( ex is CompressionException )
					throw new ZipIOException("An exception occurred in the compression engine.", m_zipHandler.LastZipFile, ex);
				else
					throw;
			}
			
			// Drops extra headers of known types that have no registered handler. It walks
			// backwards so RemoveAt does not shift entries not yet visited. Unknown extra headers
			// are kept.
			for (int i = m_header.ExtraHeaders.Count - 1; i >= 0; --i)
			{
				ExtraHeader extraHeader = m_header.ExtraHeaders[i];
				
				if ((extraHeader is UnknownExtraHeader == false) && (ZipHandler.AvailableExtraHeaders.Find(extraHeader.Signature) == null))
				{
					// The extra header handler is missing, remove it
					m_header.ExtraHeaders.RemoveAt(i); //we can do that cause we work with the ItemHeader itself
				}
			}

			return cStream;
		}

		public ZipHandler ZipHandler
		{
			get
			{
				return m_zipHandler;
			}
		}

		public override bool IsFolder
		{
			get
			{
				return m_header.IsFolder;
			}
		}

		public FileAttributes FileAttributes
		{
			get
			{
				return m_header.FileAttributes;
			}

			set
			{
				// The Directory bit cannot be toggled: a folder must keep it and a file must not
				// have it, or ArgumentException is thrown.
				if ((value & FileAttributes.Directory) == 0 && this.IsFolder)
					throw new ArgumentException("A folder can't be turned into a file.");

				if ((value & FileAttributes.Directory) != 0 && !this.IsFolder)
					throw new ArgumentException("A file can't be turn into a folder.");

				// Assigning the same value does nothing. Only a real change marks folders
				// persistent and flags the item for update.
				if (m_header.FileAttributes != value)
				{
					m_header.FileAttributes = value;

					if (this.IsFolder)
						FolderPersistent = true;

					RequiresUpdate();
				}
			}
		}

		public DateTime CreationDateTime
		{
			get
			{
				return m_header.CreationDateTime; 
			}
			set
			{
				if (m_header.CreationDateTime != value)
				{
					m_header.CreationDateTime = value;

					if(this.IsFolder)
						FolderPersistent = true;

					RequiresUpdate();
				}
			}
		}

		public DateTime LastModifiedDateTime 
		{
			get
			{
				return m_header.LastModifiedDateTime;
			}
			set
			{
				if (!this.IsFolder)
				{
					// For a Compatible-encrypted file with a descriptor header the new value is
					// silently ignored. SetLastModifiedDateTimeCore sets it regardless.
					if(Encrypted && this.EncryptionMethod == Xceed.Zip.EncryptionMethod.Compatible)
					{
						// The date and time is encrypted, do not modify it
						if(m_header.HasDescriptorHeader)
							return;
					}
				}

				this.SetLastModifiedDateTimeCore(value);
			}
		}

		/// <summary>
		/// Unconditional setter behind LastModifiedDateTime. Like the other setters, it does
		/// nothing when the value is unchanged.
		/// </summary>
		public void SetLastModifiedDateTimeCore(DateTime value)
		{
			if (m_header.LastModifiedDateTime != value)
			{
				m_header.LastModifiedDateTime = value;

				if (this.IsFolder)
					FolderPersistent = true;

				RequiresUpdate();
			}
		}

		/// <summary>
		/// Reset to true by OnClosingWriteStream, so turning it off affects only the next write
		/// stream.
		/// </summary>
		public bool TouchFile
		{
			get {return m_touchFile;}
			set {m_touchFile = value;}
		}

		public DateTime LastAccessDateTime
		{
			get
			{
				return m_header.LastAccessedDateTime;
			}
			set
			{
				if (m_header.LastAccessedDateTime != value)
				{
					m_header.LastAccessedDateTime = value;

					if(this.IsFolder)
						FolderPersistent = true;

					RequiresUpdate();
				}
			}
		}

		public CompressionLevel CompressionLevel
		{
			get
			{
				return m_header.CompressionLevel;
			}
			set
			{
				m_header.CompressionLevel = value;
			}
		}

		public CompressionMethod CompressionMethod
		{
			get
			{
				return m_header.CompressionMethod;
			}
		}

		/// <summary>
		/// Updated as data is written (OnWritingToStream) and used as the expected value when
		/// reading.
		/// </summary>
		public uint Crc32
		{
			get
			{
				return m_header.Crc32;
			}
			set
			{
				m_header.Crc32 = value;
			}
		}

		public long CompressedSize
		{
			get
			{
				return m_header.CompressedSize;
			}
			set
			{
				m_header.CompressedSize = value;
			}
		}

		public long UncompressedSize
		{
			get
			{
				return m_header.UncompressedSize;
			}
			set
			{
				m_header.UncompressedSize = value;
			}
		}

		public string FileComment
		{
			get
			{
				return m_header.FileComment;
			}
			set
			{
				if (m_header.FileComment != value)
				{
					m_header.FileComment = value;

					if(this.IsFolder)
						FolderPersistent = true;

					RequiresUpdate();
				}
			}
		}

		public bool Encrypted
		{
			get
			{
				return m_header.Encrypted;
			}
		}

		public EncryptionMethod EncryptionMethod
		{
			get
			{
				return m_header.EncryptionMethod;
			}
		}

		public int EncryptionStrength
		{
			get
			{
				return m_header.EncryptionStrength;
			}
		}

		public bool FolderPersistent
		{
			get
			{
				return m_folderPersistent;
			}
			set
			{
				m_folderPersistent = value;
			}
		}

		public uint DiskNumber
		{
			get
			{
				return m_header.LocalHeaderDisk;
			}
		}

		/// <summary>
		/// True while a temporary file is held; ClearTempFile deletes it.
		/// </summary>
		public bool UsesTempFile
		{
			get
			{
				return (m_tempFile != null);
			}
		}

		public ExtraHeaderList ExtraHeaders
		{
			get
			{
				return m_header.ExtraHeaders;
			}
		}

		public bool LanguageEncoding
		{
			get
			{
				return m_header.LanguageEncoding;
			}
			set
			{
				m_header.LanguageEncoding = value;
			}
		}

		public bool UnicodeOnNonASCIIOnly
		{
			get
			{
				return m_header.UnicodeOnNonASCIIOnly;
			}
			set
			{
				m_header.UnicodeOnNonASCIIOnly = value;
			}
		}

		/// <summary>
		/// Compression failures and IO errors raised while opening are rewrapped as ZipIOException.
		/// </summary>
		public Stream OpenRead( FileSystemEventsSession session, FileShare share, string decryptionPassword )
		{
			try
			{
				return base.OpenRead( session, share, decryptionPassword );
			}
			catch( CompressionException ce )
			{
				throw new ZipIOException("An exception occurred in the compression engine.", m_zipHandler.LastZipFile, ce);
			}
			catch( IOException ioe )
			{
				throw new ZipIOException( (AbstractFile)null, ioe );
			}
		}

		/// <summary>
		/// Packs the write settings into an OpenWriteContext, which reaches OnPreparingWriteStream
		/// through the base OpenWrite.
		/// </summary>
		public Stream OpenWrite( FileSystemEventsSession session, FileShare share, CompressionMethod compressionMethod, CompressionLevel compressionLevel, string encryptionPassword, EncryptionMethod encryptionMethod, int encryptionStrength, TextEncoding textEncoding, UnicodeUsagePolicy unicodeUsagePolicy )
		{
			OpenWriteContext context = new OpenWriteContext();
			context.CompressionMethod = compressionMethod;
			context.CompressionLevel = compressionLevel;
			context.EncryptionPassword = encryptionPassword;
			context.EncryptionMethod = encryptionMethod;
			context.EncryptionStrength = encryptionStrength;
			context.TextEncoding = textEncoding;
			context.UnicodeUsagePolicy = unicodeUsagePolicy;

			return base.OpenWrite( session, context );
		}

		/// <summary>
		/// Appends this entry's central header and updates the end header's running totals. The
		/// disk number is taken first, so a disk change during the write can be detected.
		/// </summary>
		public void WriteCentralHeader( Stream stream, EndHeader endHeader )
		{
			if( stream == null )
				throw new ArgumentNullException( "stream" );

			if( endHeader == null )
				throw new ArgumentNullException( "endHeader" );

			int centralHeaderSize = 0;
			// This is read before the header is written, so a disk change during the write
			// is detected below.
			uint previousCentralDiskNumber = m_zipHandler.CurrentDiskNumber;
			long centralHeaderOffset = m_header.WriteCentralHeader( stream, out centralHeaderSize );

			// for the first central header
			if (endHeader.CentralHeadersTotal == 0)
			{
				endHeader.CentralDirectoryOffset = centralHeaderOffset; // set the offset of the first central direcory header
				endHeader.CentralDiskNumber = m_zipHandler.CurrentDiskNumber; // set the starting disk of the central directory
			}
			else if (m_zipHandler.CurrentDiskNumber != previousCentralDiskNumber) // new disk
			{
				// When the header landed on a new disk, the per-disk count restarts. After the
				// increment below it becomes 1.
				endHeader.CentralHeadersCurrentDisk = 0;
			}

			// Checked arithmetic makes an overflow of the directory size or the header counts
			// throw OverflowException instead of wrapping.
			endHeader.CentralDirectorySize = checked( endHeader.CentralDirectorySize + (ulong)centralHeaderSize );
			endHeader.CentralHeadersCurrentDisk = checked( endHeader.CentralHeadersCurrentDisk + 1UL );
			endHeader.CentralHeadersTotal = checked( endHeader.CentralHeadersTotal + 1UL );
		}

		/// <summary>
		/// Keeps the descriptor flag only for non-folder entries with Compatible encryption, and
		/// clears it for all others. It then prunes extra headers without a handler, in the same
		/// way as OnPreparingWriteStream. IO failures are rethrown as ZipIOException.
		/// </summary>
		public void WriteLocalHeader( FileSystemEventsSession session, ZipStream stream )
		{
			try
			{
				if( IsFolder )
					m_header.HasDescriptorHeader = false;
				else
				{
					if(Encrypted && this.EncryptionMethod == Xceed.Zip.EncryptionMethod.Compatible)
					{
						// The date and time is encrypted
					}
					else
						m_header.HasDescriptorHeader = false;
				}

				for (int i = m_header.ExtraHeaders.Count - 1; i >= 0; --i)
				{
					ExtraHeader extraHeader = m_header.ExtraHeaders[i];

					if ((extraHeader is UnknownExtraHeader == false) && (ZipHandler.AvailableExtraHeaders.Find(extraHeader.Signature) == null))
					{
						// The extra header handler is missing, remove it
						m_header.ExtraHeaders.RemoveAt(i); //we can do that cause we work with the ItemHeader itself
					}
				}
			}
			catch( FileSystemIOException fsioe )
			{
				throw new ZipIOException( m_zipHandler.LastZipFile, fsioe );
			}
			catch( IOException ioe )
			{
				throw new ZipIOException( m_zipHandler.LastZipFile, ioe );
			}
		}

		/// <summary>
		/// Called after the data is written, to decide whether a trailing descriptor is needed and
		/// to set the item state.
		/// </summary>
		public void WriteDescriptorHeader( Stream stream )
		{
			// No need for a descriptor header if:
			// (we don't have a descriptor header to begin with)
			// OR (the stream is seekable AND we are on the same disk than when we stored the local header AND no encryption or encryption not ZCrypt))
			if( ( !m_header.HasDescriptorHeader ) || ( ( stream.CanSeek == true ) && ( m_zipHandler.CurrentDiskNumber == m_header.LocalHeaderDisk ) && ( (this.Encrypted == false) || (this.EncryptionMethod != Xceed.Zip.EncryptionMethod.Compatible) ) ) )
			{
				if( m_header.HasDescriptorHeader )
				{
					// set the updated data
					m_header.HasDescriptorHeader = false;
					// A descriptor had been planned, so the item is left as NeedUpdate rather than
					// UpToDate after the flag is cleared.
					m_header.State = StorageItemState.NeedUpdate;
				}
				else
				m_header.State = StorageItemState.UpToDate;
			}
			else
			{
				// we have to write the descriptor header
				m_header.HasDescriptorHeader = true;
				m_header.State = StorageItemState.UpToDate;
			}
		}

		/// <summary>
		/// Fills in unset dates, marks folders persistent, then lets the base class finish
		/// creation.
		/// </summary>
		protected override void OnCreated()
		{
			// if the dates are MinValue, then we set them to the current date
			DateTime now = DateTime.Now;
			// MinValue on the modified date marks dates as never set. All three dates then get the
			// same "now". The modified date goes through its guarded setter.
			if( this.LastModifiedDateTime == DateTime.MinValue )
			{
				this.LastModifiedDateTime = now;
				this.CreationDateTime = now;
				this.LastAccessDateTime = now;
			}

			if( this.IsFolder )
			{
				this.FolderPersistent = true;
			}

			base.OnCreated();
		}

		protected override void OnDeleted()
		{
			base.OnDeleted ();
		}

		/// <summary>
		/// Any exception from deleting the temp file is swallowed.
		/// </summary>
		public void ClearTempFile()
		{
			try
			{
				if (m_tempFile != null)
				{
					m_tempFile.Delete();
				}
			}
			catch(Exception ) 
			{
				// silently ignore because the file is in the TEMP directory, the file will be deleted
				// at some point by the system
			}
		}

		/// <summary>
		/// Renames the entry for another copy by inserting a counter before the extension. For
		/// "report.txt" the template is "report({0}).txt", so the first call gives "report(1).txt"
		/// and the second "report(2).txt". A name without an extension gets the counter at the end.
		/// </summary>
		public void IncrementFullName()
		{
			if ((++m_copyIndex) == 1)
			{
				// construct the template of the new file name
				string fileName = m_header.FileName;
				string extension = Path.GetExtension(fileName);
				if (extension.Length > 0)
				{
					fileName = fileName.Substring(0,fileName.Length - extension.Length);
				}
				// Braces in the name are doubled so that String.Format treats them as literal
				// text. For "a{b}.txt" the template becomes "a{{b}}({0}).txt".
				m_copyTemplate = String.Format("{0}({{0}}){1}",fileName.Replace("{", "{{").Replace("}", "}}"), extension.Replace("{", "{{").Replace("}", "}}"));
			}
			m_header.FileName = String.Format( m_copyTemplate, m_copyIndex.ToString());
		}

		private void OnReadingFromStreamEvent( object sender, DataNotifyStreamArgs args )
		{
		}

		/// <summary>
		/// Runs on each chunk written, before compression. It feeds the CRC incrementally, seeded
		/// with the current header CRC, and adds the byte count, so writes of 100 and then 50 bytes
		/// raise the size by 150.
		/// </summary>
		protected override void OnWritingToStream(NotifyStream stream, DataNotifyStreamArgs args)
		{
			ItemHeader header = m_header;
			if( header.Encrypted && header.EncryptionMethod == Xceed.Zip.EncryptionMethod.WinZipAes )
			{
				// The CRC is stored at the end of the stream, we need to calculate it later.
			}
			else
			{
				header.Crc32 = ChecksumStream.CalculateCrc32( args.Buffer, args.Offset, args.Count, header.Crc32 );
			}

			// before compression
			header.UncompressedSize += args.Count;
		}

		/// <summary>
		/// Restores the default, so a write done with TouchFile off does not carry the setting over
		/// to later writes.
		/// </summary>
		protected override void OnClosingWriteStream(NotifyStream stream, Stream storageStream)
		{
			this.TouchFile = true;
		}

		/// <summary>
		/// Carries the arguments of OpenWrite through the base class as one context object.
		/// </summary>
		private class OpenWriteContext
		{
			public CompressionMethod CompressionMethod;
			public CompressionLevel CompressionLevel;
			public string EncryptionPassword;
			public EncryptionMethod EncryptionMethod;
			public int EncryptionStrength;
			public TextEncoding TextEncoding;
			public UnicodeUsagePolicy UnicodeUsagePolicy;
		}
	}
}
