using System;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Transforms
{
	/// <summary>
	/// The import counterpart of Exporter: gives importers the manager's app and server stores,
	/// keeps the last failure until it is cleared, and reads the uris held in import files.
	/// </summary>
	public class Importer : IStoreBase, IException
	{
		private readonly TransformManager _MngRef;
		private ExceptionEventArgs _Exception;

		public virtual bool HasException => _Exception != null;

		public virtual void ClearException()
		{
			_Exception = null;
		}

		public virtual ExceptionEventArgs Exception
		{
			get { return _Exception; }
			protected internal set { _Exception = value; }
		}

		Exception IException.Exception
		{
			get { return Exception; }
			set { Exception = value is ExceptionEventArgs ? (ExceptionEventArgs)value : new ExceptionEventArgs(value); }
		}

		StoreBase IStoreBase.AppStore => AppStore;
		protected internal StoreBase AppStore => _MngRef.AppStore;

		bool IStoreBase.HasAppStore => HasAppStore;
		protected internal bool HasAppStore => _MngRef.HasAppStore;

		bool IStoreBase.HasServerStore => HasServerStore;
		protected internal bool HasServerStore => _MngRef.HasServerStore;

		StoreBase IStoreBase.ServerStore => ServerStore;
		protected internal StoreBase ServerStore => _MngRef.ServerStore;

		protected internal TransformManager Transforms => _MngRef;

		/// <summary>
		/// The uris of the items held in an import file, in the file's own format; an empty list
		/// when the file is missing or unreadable (the failure is kept in Exception).
		/// </summary>
		public StringCollection ImportUris(string filename)
		{
			ClearException();
			ImportTask task = new ImportTask { InputFile = filename };
			task.ResolveFormat();
			task.ReadInputUris();
			if (task.HasException)
				Exception = task.Exception;
			return task.Uris ?? new StringCollection();
		}

		protected internal Importer(TransformManager manager)
		{
			_MngRef = manager;
		}
	}
}
