using System;
using System.Linq;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System.Collections.Generic;

namespace ObteTo.Gdm.API
{
	/// <summary>
	/// This class provides operations for importing to and exporting from a GDM server
	/// </summary>
	[Guid( "BEFA0D15-CFCA-4F7C-A26D-8D6C0FC7D49C" )]
	[ClassInterface( ClassInterfaceType.None )]
	[ComDefaultInterface(typeof(_ImportExportActions))]
	public class ImportExportActions : ServiceActions, IImportExportActions, _ImportExportActions
	{
		private ImportExportActionsService _Service;
		private ImportExportActionsService _GcbService;
		private ImportExportActionsService _GmbService;
		private ImportExportActionsService _GiqService;
		private ImportExportActionsService _GwfService;
		private ImportExportActionsService _GqrService;

		private const string GIQ_CONTEXT_PATH = "gdm-ws/GIQActionsService";
		private const string GCB_CONTEXT_PATH = "gcb-ws/GCBActionsService";
		private const string GMB_CONTEXT_PATH = "gmb-ws/GMBActionsService";
		private const string GWF_CONTEXT_PATH = "workflow-ws/WorkflowActionsService";
		private const string GQR_CONTEXT_PATH = "gqr-ws/QueryActionsService";

		private const string GCB_SERVER_URL = "GCB_SERVER_URL";
		private const string GCB_CLIENT_URL = "GCB_CLIENT_URL";
		private const string GMB_SERVER_URL = "GMB_SERVER_URL";
		private const string GMB_CLIENT_URL = "GMB_CLIENT_URL";
		private const string GWF_SERVER_URL = "GWF_SERVER_URL";
		private const string GWF_CLIENT_URL = "GWF_CLIENT_URL";
		private const string GQR_SERVER_URL = "GQR_SERVER_URL";
		private const string GQR_CLIENT_URL = "GQR_CLIENT_URL";

		/// <summary>
		/// Imports the contents of the specified files using the specified import format
		/// </summary>
		/// <param name="format">format handler that is used to read the specified contents</param>
		/// <param name="filenames">the collection of file names from which the contents originated</param>
		/// <param name="contents">the collection of contents to be imported</param>
		/// <returns>
		/// the collection of uris for all of the models in the specified content
		/// </returns>
		public string ImportFilesContent( TransformFormat format, IEnumerable<string> filenames, IEnumerable<string> contents )
		{
			// Goes through the name of the enum value, so routing follows the case-insensitive
			// name match in the string overload.
			return ImportFilesContent( format.ToString(), filenames, contents );
		}

		/// <summary>
		/// COM entry point. It forwards to the public overload so COM and .NET callers share one
		/// code path.
		/// </summary>
		string _ImportExportActions.ImportFilesContent( string format, StringCollection filenames, StringCollection contents )
		{
			return ImportFilesContent( format, filenames, contents );
		}

		/// <summary>
		/// Imports the contents of the specified files using the specified import format
		/// </summary>
		/// <param name="format">format handler that is used to read the specified contents</param>
		/// <param name="filenames">the collection of file names from which the contents originated</param>
		/// <param name="contents">the collection of contents to be imported</param>
		/// <returns>
		/// the collection of uris for all of the models in the specified content
		/// </returns>
		public string ImportFilesContent( string format, IEnumerable<string> filenames, IEnumerable<string> contents )
		{
			// Any earlier error is cleared first, so a non-null Exception afterwards belongs to
			// this call only.
			ClearException();

			try
			{
				// The format picks the endpoint. Both collections are turned into arrays for the
				// web service call.
				return GetService( format ).ImportFilesContent( format, filenames.AsArray(), contents.AsArray() );
			}
			catch ( Exception ex )
			{
				// Failures never propagate to the caller. The exception is kept in Exception and
				// null is returned, so callers must check for null or for Exception.
				Exception = new ExceptionEventArgs( ex );
				return null;
			}
		}

		/// <summary>
		/// Imports the contents of the specified file using the specified import format
		/// </summary>
		/// <param name="format">format handler that is used to read the specified contents</param>
		/// <param name="filename">the file name from which the content originated</param>
		/// <param name="content">the content to be translated</param>
		/// <returns>
		/// the uri(s) for the model(s) in the specified content
		/// </returns>
		public string ImportFileContent( TransformFormat format, string filename, string content )
		{
			return ImportFileContent( format.ToString(), filename, content );
		}

		/// <summary>
		/// Imports the contents of the specified file using the specified import format
		/// </summary>
		/// <param name="format">format handler that is used to read the specified content</param>
		/// <param name="filename">the file name from which the content originated</param>
		/// <param name="content">the content to be translated</param>
		/// <returns>
		/// the uri(s) for the model(s) in the specified content
		/// </returns>
		public string ImportFileContent( string format, string filename, string content )
		{
			ClearException();

			try
			{
				return GetService( format ).ImportFileContent( format, filename, content );
			}
			catch ( Exception ex )
			{
				// Errors are recorded in Exception and reported as a null result instead of being
				// thrown.
				Exception = new ExceptionEventArgs( ex );
				return null;
			}
		}

		/// <summary>
		/// COM entry point. It forwards to the public IEnumerable overload.
		/// </summary>
		string _ImportExportActions.ImportFiles( string format, StringCollection filenames )
		{
			return ImportFiles( format, filenames );
		}

		/// <summary>
		/// Imports the contents of the specified file names using the specified import format
		/// </summary>
		/// <param name="format">format handler that is used to read the specified file names</param>
		/// <param name="filenames">the collection of file names to be translated</param>
		/// <returns>
		/// the handle of the model import operation
		/// </returns>
		public string ImportFiles( string format, IEnumerable<string> filenames )
		{
			ClearException();

			try
			{
				// Only the file names are sent, not their contents. The result is a handle to the
				// import operation.
				return GetService( format ).ImportFiles( format, filenames.AsArray() );
			}
			catch ( Exception ex )
			{
				Exception = new ExceptionEventArgs( ex );
				return null;
			}
		}

		/// <summary>
		/// Imports the contents of the specified file name using the specified format
		/// </summary>
		/// <param name="format">format handler that is used to read the specified file name</param>
		/// <param name="filename">the file name to be translated</param>
		/// <returns>
		/// the handle of the model import operation
		/// </returns>
		public string ImportFile( string format, string filename )
		{
			ClearException();

			try
			{
				return GetService( format ).ImportFile( format, filename );
			}
			catch ( Exception ex )
			{
				Exception = new ExceptionEventArgs( ex );
				return null;
			}
		}

		/// <summary>
		/// Imports the contents of the specified files using the specified format on the import server and
		/// applies the transform to the data in the import queue with the data model transformer on the transform
		/// server
		/// </summary>
		/// <param name="transformerUri">uri of the transformer to use</param>
		/// <param name="format">format to use</param>
		/// <param name="filenames">a collection of names that originated the contents</param>
		/// <param name="contents">a collection of contents that are to be imported</param>
		/// <returns>a handle to an operation monitor for the import and transform</returns>
		public string TransformAndImportFilesContent( string transformerUri, TransformFormat format, IEnumerable<string> filenames, IEnumerable<string> contents )
		{
			return TransformAndImportFilesContent( transformerUri, format.ToString(), filenames, contents );
		}

		/// <summary>
		/// COM entry point. It forwards to the public string-format overload.
		/// </summary>
		string _ImportExportActions.TransformAndImportFilesContent( string transformerUri, string format, StringCollection filenames, StringCollection contents )
		{
			return TransformAndImportFilesContent( transformerUri, format, filenames, contents );
		}

		/// <summary>
		/// Imports the contents of the specified files using the specified format on the import server and
		/// applies the transform to the data in the import queue with the data model transformer on the transform
		/// server
		/// </summary>
		/// <param name="transformerUri">uri of the transformer to use</param>
		/// <param name="format">format to use</param>
		/// <param name="filenames">a collection of names that originated the contents</param>
		/// <param name="contents">a collection of contents that are to be imported</param>
		/// <returns>a handle to an operation monitor for the import and transform</returns>
		public string TransformAndImportFilesContent( string transformerUri, string format, IEnumerable<string> filenames, IEnumerable<string> contents )
		{
			ClearException();

			try
			{
				// The import and the transform both run on the service chosen by format.
				// transformerUri is passed through unchanged.
				return GetService( format ).TransformAndImportFilesContent( transformerUri, format, filenames.AsArray(), contents.AsArray() );
			}
			catch ( Exception ex )
			{
				Exception = new ExceptionEventArgs( ex );
				return null;
			}
		}

		/// <summary>
		/// Imports the specified contents on the import server and applies the transform to the data
		/// in the import queue with the data model transformer on the transform server
		/// </summary>
		/// <param name="transformerUri">uri of the transformer to use</param>
		/// <param name="format">format to use</param>
		/// <param name="filename">a name that originated the contents</param>
		/// <param name="content">the contents to be imported</param>
		/// <returns>a handle to an operation monitor for the import and transform</returns>
		public string TransformAndImportFileContent( string transformerUri, TransformFormat format, string filename, string content )
		{
			return TransformAndImportFileContent( transformerUri, format.ToString(), filename, content );
		}

		/// <summary>
		/// Imports the specified contents on the import server and applies the transform to the data
		/// in the import queue with the data model transformer on the transform server
		/// </summary>
		/// <param name="transformerUri">uri of the transformer to use</param>
		/// <param name="format">format to use</param>
		/// <param name="filename">a name that originated the contents</param>
		/// <param name="content">the contents to be imported</param>
		/// <returns>a handle to an operation monitor for the import and transform</returns>
		public string TransformAndImportFileContent( string transformerUri, string format, string filename, string content )
		{
			ClearException();

			try
			{
				return GetService( format ).TransformAndImportFileContent( transformerUri, format, filename, content );
			}
			catch ( Exception ex )
			{
				Exception = new ExceptionEventArgs( ex );
				return null;
			}
		}

		/// <summary>
		/// COM entry point. It forwards to the public IEnumerable overload.
		/// </summary>
		string _ImportExportActions.TransformAndImportFiles( string transformerUri, string format, StringCollection filenames )
		{
			return TransformAndImportFiles( transformerUri, format, filenames );
		}

		/// <summary>
		/// Imports the specified files on the import server and applies the transform to the data
		/// in the import queue with the data model transformer on the transform server
		/// </summary>
		/// <param name="transformerUri">uri of the transformer to use</param>
		/// <param name="format">format to use</param>
		/// <param name="filenames">a collection of names to be imported</param>
		/// <returns>a handle to an operation monitor for the import and transform</returns>
		public string TransformAndImportFiles( string transformerUri, string format, IEnumerable<string> filenames )
		{
			ClearException();

			try
			{
				return GetService( format ).TransformAndImportFiles( transformerUri, format, filenames.AsArray() );
			}
			catch ( Exception ex )
			{
				Exception = new ExceptionEventArgs( ex );
				return null;
			}
		}

		/// <summary>
		/// Imports the specified file on the import server and applies the transform to the data
		/// in the import queue with the data model transformer on the transform server
		/// </summary>
		/// <param name="transformerUri">uri of the transformer to use</param>
		/// <param name="format">format to use</param>
		/// <param name="filename">a name to be imported</param>
		/// <returns>a handle to an operation monitor for the import and transform</returns>
		public string TransformAndImportFile( string transformerUri, string format, string filename )
		{
			ClearException();

			try
			{
				return GetService( format ).TransformAndImportFile( transformerUri, format, filename );
			}
			catch ( Exception ex )
			{
				Exception = new ExceptionEventArgs( ex );
				return null;
			}
		}

		/// <summary>
		/// Exports the uris and transforms them using the specified transform format
		/// </summary>
		/// <param name="format">transform format to use</param>
		/// <param name="criteria">a criteria seeking the uris to be exported</param>
		/// <param name="range">The range of uris to export</param>
		/// <returns>
		/// a handle to a transformation results
		/// </returns>
		public string ExportUrisForCriteria( string format, ModelSearchCriteria criteria, string range )
		{
			ClearException();

			try
			{
				// Always uses the general Service whatever the format, so criteria exports never
				// reach a subsidiary endpoint.
				return Service.ExportUrisForCriteria( format, criteria, range );
			}
			catch ( Exception ex )
			{
				Exception = new ExceptionEventArgs( ex );
				return null;
			}
		}

		/// <summary>
		/// COM entry point. It forwards to the public IEnumerable overload.
		/// </summary>
		string _ImportExportActions.ExportAndTransform( string transformUri, StringCollection uris, string range )
		{
			return ExportAndTransform( transformUri, uris, range );
		}

		/// <summary>
		/// Exports the uris using the transform found at the transform uri
		/// </summary>
		/// <param name="transformUri">the uri of the data model transformer to use</param>
		/// <param name="uris">the uris of the models to export</param>
		/// <param name="range">The range of uris to export</param>
		/// <returns>
		/// a handle to a transformation result
		/// </returns>
		public string ExportAndTransform( string transformUri, IEnumerable<string> uris, string range )
		{
			ClearException();

			try
			{
				// Always uses the general Service. No format is given, so routing is impossible;
				// the transformer URI decides the output.
				return Service.ExportAndTransform( transformUri, uris.AsArray(), range );
			}
			catch ( Exception ex )
			{
				Exception = new ExceptionEventArgs( ex );
				return null;
			}
		}

		/// <summary>
		/// Exports the uris and transforms them using the specified transform format
		/// </summary>
		/// <param name="format">transform format to use</param>
		/// <param name="uris">a collection of uris to be exported</param>
		/// <returns>
		/// a handle to a transformation results
		/// </returns>
		public string ExportUris( string format, IEnumerable<string> uris )
		{
			// A null range is passed on to the service as it is.
			return ExportUris( format, uris, null );
		}

		/// <summary>
		/// COM entry point. Unlike the .NET overloads, it always takes a range.
		/// </summary>
		string _ImportExportActions.ExportUris( string format, StringCollection uris, string range )
		{
			return ExportUris( format, uris, range );
		}

		/// <summary>
		/// Exports the uris and transforms them using the specified transform format
		/// </summary>
		/// <param name="format">transform format to use</param>
		/// <param name="uris">a collection of uris to be exported</param>
		/// <param name="range">The range of uris to export</param>
		/// <returns>
		/// a handle to a transformation results
		/// </returns>
		public string ExportUris( string format, IEnumerable<string> uris, string range )
		{
			ClearException();

			try
			{
				// Unlike ExportUrisForCriteria, this export is routed by format.
				return GetService( format ).ExportUris( format, uris.AsArray(), range );
			}
			catch ( Exception ex )
			{
				Exception = new ExceptionEventArgs( ex );
				return null;
			}
		}

		/// <summary>
		/// Exports the uris and transforms them using the specified transform format
		/// </summary>
		/// <param name="format">transform format to use</param>
		/// <param name="uri">a uri identifying the model to be exported</param>
		/// <returns>
		/// a handle to a transformation results
		/// </returns>
		public string ExportUri( TransformFormat format, string uri )
		{
			// A null range is passed on to the service as it is.
			return ExportUri( format.ToString(), uri, null );
		}

		/// <summary>
		/// Exports the uris and transforms them using the specified transform format
		/// </summary>
		/// <param name="format">transform format to use</param>
		/// <param name="uri">a uri identifying the model to be exported</param>
		/// <param name="range">The range of uris to export</param>
		/// <returns>
		/// a handle to a transformation results
		/// </returns>
		public string ExportUri( TransformFormat format, string uri, string range )
		{
			return ExportUri( format.ToString(), uri, range );
		}

		/// <summary>
		/// Exports the uris and transforms them using the specified transform format
		/// </summary>
		/// <param name="format">transform format to use</param>
		/// <param name="uri">a uri identifying the model to be exported</param>
		/// <returns>
		/// a handle to a transformation results
		/// </returns>
		public string ExportUri( string format, string uri )
		{
			// A null range is passed on to the service as it is.
			return ExportUri( format, uri, null );
		}

		/// <summary>
		/// Exports the uris and transforms them using the specified transform format
		/// </summary>
		/// <param name="format">transform format to use</param>
		/// <param name="uri">a uri identifying the model to be exported</param>
		/// <param name="range">The range of uris to export</param>
		/// <returns>
		/// a handle to a transformation results
		/// </returns>
		public string ExportUri( string format, string uri, string range )
		{
			ClearException();

			try
			{
				// The format picks the endpoint. The range is passed through unchanged.
				return GetService( format ).ExportUri( format, uri, range );
			}
			catch ( Exception ex )
			{
				Exception = new ExceptionEventArgs( ex );
				return null;
			}
		}

		/// <summary>
		/// Creates a new instance of this object by simply calling the super types implementation
		/// </summary>
		/// <returns>
		/// a new instance of the ImportExportActions object
		/// </returns>
		public new ImportExportActions NewInstance()
		{
			// Delegates to the generic base factory so the result has this concrete type.
			return NewInstance<ImportExportActions>();
		}

		/// <summary>
		/// Creates a new instance of this object with the specified server timeout by simply calling
		/// the super types implementation
		/// </summary>
		/// <param name="timeout">a time interval, in milliseconds</param>
		/// <returns>
		/// a new instance of the ImportExportActions object
		/// </returns>
		public new ImportExportActions NewInstance( int timeout )
		{
			return NewInstance<ImportExportActions>( timeout );
		}

		/// <summary>
		/// Creates a new instance of this object with the specified credentials by simply calling
		/// the super types implementation
		/// </summary>
		/// <param name="username">the user name to login with</param>
		/// <param name="password">the password to login with</param>
		/// <returns>
		/// a new instance of the ImportExportActions object
		/// </returns>
		public new ImportExportActions NewInstance( string username, string password )
		{
			return NewInstance<ImportExportActions>( username, password );
		}

		/// <summary>
		/// Creates a new instance of this object with the specified server options by simply calling
		/// the super types implementation
		/// </summary>
		/// <param name="options">the available options for the server connection</param>
		/// <returns>
		/// a new instance of the ImportExportActions object
		/// </returns>
		public new ImportExportActions NewInstance( ServerOption options )
		{
			return NewInstance<ImportExportActions>( options );
		}

		// Formats served by their own endpoints. Base's TransformFormat does not list them yet, so they
		// take values past its last member; the names are what GetService(string) matches.
		const TransformFormat Query = (TransformFormat)(1001);
		const TransformFormat Workflow = (TransformFormat)(1002);
		const TransformFormat Measurement = (TransformFormat)(1003);
		const TransformFormat Medical = (TransformFormat)(1004);
		const TransformFormat Item = (TransformFormat)(1005);

		/// <summary>
		/// Maps a format to the subsidiary service that handles it. Query, Workflow, Measurement,
		/// Medical and Item each have their own endpoint; every other format goes to the general
		/// Service.
		/// </summary>
		private ImportExportActionsService GetService( TransformFormat format )
		{
			switch ( format )
			{
				case Query:
				return GqrImportExportAPI;

				case Workflow:
				return GwfImportExportAPI;

				case Measurement:
				return GmbImportExportAPI;

				case Medical:
				return GcbImportExportAPI;

				case Item:
				return GiqImportExportAPI;

				default:
				{
					return Service;
                }
			}
		}

		private ImportExportActionsService GetService( string format )
		{
			// Starts from the enum's default value, so a format matching none of the names below
			// falls through to that default. Because String.Compare treats null as less than any
			// string, a null format also matches nothing.
			var f = default( TransformFormat );

			// Names are compared ordinally and case-insensitively, so "query", "QUERY" and "Query"
			// all reach the query service. Any other format string, including ones that parse to a
			// valid TransformFormat, is sent to the general Service.
			if ( String.Compare( format, nameof(Query), StringComparison.OrdinalIgnoreCase ) == 0 )
			{
				f = Query;
			}
			else if ( String.Compare( format, nameof(Workflow), StringComparison.OrdinalIgnoreCase ) == 0 )
			{
				f = Workflow;
			}
			else if ( String.Compare( format, nameof(Medical), StringComparison.OrdinalIgnoreCase ) == 0 )
			{
				f = Medical;
			}
			else if ( String.Compare( format, nameof(Item), StringComparison.OrdinalIgnoreCase ) == 0 )
			{
				f = Item;
			}
			else if ( String.Compare( format, nameof(Measurement), StringComparison.OrdinalIgnoreCase ) == 0 )
			{
				f = Measurement;
			}

			// Reuses the enum overload so the format-to-service table lives in one place. A new
			// routed format has to be added both here and there.
			return GetService( f );
		}

		internal ImportExportActionsService GwfImportExportAPI
		{
			get
			{
				// A null field triggers a full InitServers. That call also replaces the other four
				// subsidiary services with new instances.
				if ( _GwfService == null )
				{
					InitServers();
				}

				return _GwfService;
			}
		}
		internal ImportExportActionsService GiqImportExportAPI
		{
			get
			{
				if ( _GiqService == null )
				{
					InitServers();
				}

				return _GiqService;
			}
		}
		internal ImportExportActionsService GqrImportExportAPI
		{
			get
			{
				if ( _GqrService == null )
				{
					InitServers();
				}

				return _GqrService;
			}
		}
		internal ImportExportActionsService GmbImportExportAPI
		{
			get
			{
				if ( _GmbService == null )
				{
					InitServers();
				}

				return _GmbService;
			}
		}
		internal ImportExportActionsService GcbImportExportAPI
		{
			get
			{
				if ( _GcbService == null )
				{
					InitServers();
				}

				return _GcbService;
			}
		}

		/// <summary>
		/// Builds all five subsidiary services in one go. It makes a server round trip to read the
		/// system properties, so it runs only when a getter finds its own field null. A lookup
		/// failure here throws into the calling import or export method, which records it in
		/// Exception.
		/// </summary>
		private void InitServers()
		{
			var admin = new ServerAdminActions( ServerUri );
			var properties = admin.GetSystemProperties();

			// The Item service always lives on the main server. No property can relocate it.
			_GiqService = new ImportExportActionsService( ServerUri, GIQ_CONTEXT_PATH );

			// A client URL takes precedence over a server URL. When neither property exists, the
			// service falls back to the main server under its context path. For example, if
			// GCB_CLIENT_URL is set, GCB_SERVER_URL is ignored. Each endpoint is the configured
			// value merged onto ServerUri plus "gcb-ws/GCBActionsService".
			if ( properties.Contains( GCB_CLIENT_URL ) )
			{
				_GcbService = new ImportExportActionsService( ServerUri.Merge( properties[GCB_CLIENT_URL].Value ), GCB_CONTEXT_PATH );
			}
			else if ( properties.Contains( GCB_SERVER_URL ) )
			{
				_GcbService = new ImportExportActionsService( ServerUri.Merge( properties[GCB_SERVER_URL].Value ), GCB_CONTEXT_PATH );
			}
			else
			{
				_GcbService = new ImportExportActionsService( ServerUri, GCB_CONTEXT_PATH );
			}

			// Same precedence as above: client URL first, then server URL, then the main server.
			if ( properties.Contains( GMB_CLIENT_URL ) )
			{
				_GmbService = new ImportExportActionsService( ServerUri.Merge( properties[GMB_CLIENT_URL].Value ), GMB_CONTEXT_PATH );
			}
			else if ( properties.Contains( GMB_SERVER_URL ) )
			{
				_GmbService = new ImportExportActionsService( ServerUri.Merge( properties[GMB_SERVER_URL].Value ), GMB_CONTEXT_PATH );
			}
			else
			{
				_GmbService = new ImportExportActionsService( ServerUri, GMB_CONTEXT_PATH );
			}

			// Same precedence as above: client URL first, then server URL, then the main server.
			if ( properties.Contains( GWF_CLIENT_URL ) )
			{
				_GwfService = new ImportExportActionsService( ServerUri.Merge( properties[GWF_CLIENT_URL].Value ), GWF_CONTEXT_PATH );
			}
			else if ( properties.Contains( GWF_SERVER_URL ) )
			{
				_GwfService = new ImportExportActionsService( ServerUri.Merge( properties[GWF_SERVER_URL].Value ), GWF_CONTEXT_PATH );
			}
			else
			{
				_GwfService = new ImportExportActionsService( ServerUri, GWF_CONTEXT_PATH );
			}

			// Same precedence as above: client URL first, then server URL, then the main server.
			if ( properties.Contains( GQR_CLIENT_URL ) )
			{
				_GqrService = new ImportExportActionsService( ServerUri.Merge( properties[GQR_CLIENT_URL].Value ), GQR_CONTEXT_PATH );
			}
			else if ( properties.Contains( GQR_SERVER_URL ) )
			{
				_GqrService = new ImportExportActionsService( ServerUri.Merge( properties[GQR_SERVER_URL].Value ), GQR_CONTEXT_PATH );
			}
			else
			{
				_GqrService = new ImportExportActionsService( ServerUri, GQR_CONTEXT_PATH );
			}
		}

		/// <summary>
		/// Gets the service information.
		/// </summary>
		public override ServiceInfo ServiceInfo
		{
			get
			{
				// Reports the general service's info, not that of any subsidiary endpoint.
				return Service.ServiceInfo;
			}
		}

		/// <summary>
		/// Gets the type of this instance
		/// </summary>
		/// <returns>
		/// Gets the type of this instance
		/// </returns>
		public new Type GetType()
		{
			// This hides GetType instead of overriding it. A call through a base or object
			// reference still returns the runtime type.
			return typeof( ImportExportActions );
		}

		/// <summary>
		/// Provides direct access to the server api for importing and exporting
		/// </summary>
		public ImportExportActionsService Service
		{
			get
			{
				// Created lazily on the main server without a context path. Connect creates it up
				// front only for early binding.
				return _Service ?? ( _Service = new ImportExportActionsService( ServerUri ) );
			}
		}

		/// <summary>
		/// Connects to a server using the specified uri.
		/// </summary>
		/// <param name="uri">the uri of the server to connect to</param>
		public override void Connect( ServerUri uri )
		{
			// With early binding the main service is created now. Otherwise any earlier one is
			// released and the first access to Service creates it.
			if ( uri.EarlyBinding )
			{
				_Service = new ImportExportActionsService( uri );
			}
			else if ( _Service != null )
			{
				_Service.Dispose();
				_Service = null;
			}

			// The subsidiary services built for an earlier uri are released as well, so each is
			// built again on first use from the new one. All this is done before base.Connect runs.
			foreach ( ImportExportActionsService service in new[] { _GcbService, _GmbService, _GiqService, _GwfService, _GqrService } )
			{
				if ( service != null )
				{
					service.Dispose();
				}
			}

			_GcbService = _GmbService = _GiqService = _GwfService = _GqrService = null;
			base.Connect( uri );
		}

		/// <summary>
		/// Closes communications with a GDM server
		/// </summary>
		public override void Disconnect()
		{
			// Each service is disposed and then set to null. A later call after reconnecting
			// therefore rebuilds it from fresh settings instead of using a disposed instance.
			if ( _GcbService != null )
			{
				_GcbService.Dispose();
			}

			_GcbService = null;

			if ( _GmbService != null )
			{
				_GmbService.Dispose();
			}

			_GmbService = null;

			if ( _GiqService != null )
			{
				_GiqService.Dispose();
			}

			_GiqService = null;

			if ( _GwfService != null )
			{
				_GwfService.Dispose();
			}

			_GwfService = null;

			if ( _GqrService != null )
			{
				_GqrService.Dispose();
			}

			_GqrService = null;

			if ( _Service != null )
			{
				_Service.Dispose();
			}

			_Service = null;

			// The base class is disconnected only after every service created here is released.
			base.Disconnect();
		}

		/// <summary>
		/// Closes communications with a GDM server and terminates all outstanding requests
		/// </summary>
		public override void Abort()
		{
			// Only services that already exist are aborted. Unlike Disconnect, the fields are
			// kept, so the same instances are reused afterwards.
			if ( _GcbService != null )
			{
				_GcbService.Abort();
			}

			if ( _GmbService != null )
			{
				_GmbService.Abort();
			}

			if ( _GiqService != null )
			{
				_GiqService.Abort();
			}

			if ( _GwfService != null )
			{
				_GwfService.Abort();
			}

			if ( _GqrService != null )
			{
				_GqrService.Abort();
			}

			if ( _Service != null )
			{
				_Service.Abort();
			}

			base.Abort();
		}

		/// <summary>
		/// Attempts to cancel the transaction with the specified user state indicator
		/// </summary>
		/// <param name="userState">
		/// The user state value.
		/// </param>
		/// <remarks>
		/// The state value should be a value locally anique such a congitive key
		/// or data object id (DOID).
		/// </remarks>
		public override void CancelAsync( object userState )
		{
			// The cancel request is passed to every live service. The owner of userState may be
			// any of them, because the caller does not know which endpoint a format was routed to.
			if ( _GcbService != null )
			{
				_GcbService.CancelAsync( userState );
			}

			if ( _GmbService != null )
			{
				_GmbService.CancelAsync( userState );
			}

			if ( _GiqService != null )
			{
				_GiqService.CancelAsync( userState );
			}

			if ( _GwfService != null )
			{
				_GwfService.CancelAsync( userState );
			}

			if ( _GqrService != null )
			{
				_GqrService.CancelAsync( userState );
			}

			if ( _Service != null )
			{
				_Service.CancelAsync( userState );
			}

			base.CancelAsync( userState );
		}

		/// <summary>
		/// Called when the password changes is order to notify all derived services such that they can update any and all
		/// authentication parameters.
		/// </summary>
		/// <param name="password">a new login password</param>
		protected override void SetPassword( string password )
		{
			// Every service that already exists gets the new password. Services created later pick
			// up credentials when they are built, so null fields can be skipped.
			if ( _GcbService != null )
			{
				_GcbService.SetPassword( password );
			}

			if ( _GmbService != null )
			{
				_GmbService.SetPassword( password );
			}

			if ( _GiqService != null )
			{
				_GiqService.SetPassword( password );
			}

			if ( _GwfService != null )
			{
				_GwfService.SetPassword( password );
			}

			if ( _GqrService != null )
			{
				_GqrService.SetPassword( password );
			}

			if ( _Service != null )
			{
				_Service.SetPassword( password );
			}

			base.SetPassword( password );
		}

		/// <summary>
		/// Creates a new instance of ImportExportActions object
		/// </summary>
		public ImportExportActions()
			: this( "http://localhost:80/" )
		{
		}

		/// <summary>
		/// Creates a new instance of ImportExportActions object
		/// </summary>
		/// <param name="uri">the uri of the server</param>
		public ImportExportActions( string uri )
			: this( new ServerUri( uri ) )
		{
		}

		/// <summary>
		/// Creates a new instance of ImportExportActions object
		/// </summary>
		/// <param name="uri">the uri of the server</param>
		public ImportExportActions( ServerUri uri )
			: this( null, uri )
		{
		}

		/// <summary>
		/// Creates a new instance of ImportExportActions object
		/// </summary>
		/// <param name="host">a host to this instance</param>
		/// <param name="uri">the uri of the server</param>
		public ImportExportActions( ServiceActions host, ServerUri uri )
			: base( host )
		{
			// Connects straight away, so every constructor leaves the instance bound to a server
			// URI. The parameterless constructor targets port 80 on localhost.
			Connect( uri );
		}
	}
}
