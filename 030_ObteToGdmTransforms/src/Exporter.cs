/*
 * Base for exporters: keeps the TransformManager it is given, forwards the app and server store
 * members to it, and holds at most one exception that callers can read, test or clear.
 */
using System;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Transforms;

namespace ObteTo.Gdm.Transforms
{
	public class Exporter : IStoreBase, IException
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
			// An exception of any other type is wrapped in ExceptionEventArgs, while an
			// ExceptionEventArgs value is stored unchanged.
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

		protected internal Exporter(TransformManager manager)
		{
			_MngRef = manager;
		}
	}
}
