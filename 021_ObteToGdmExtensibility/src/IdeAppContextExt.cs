/*
 * Holds an IDE application context extended with an optional actions object, an alert-listener
 * flag and a subscriptions collection. Reset clears actions and subscriptions before the base
 * reset, and subscriptions are created again on next access.
 */
using System.Windows.Forms;

using ObteTo.Gdm.API;
using Microsoft.Win32;

namespace ObteTo.Gdm.Extensibility
{
	public class IdeAppContextExt : IdeAppContext
	{
		#region Properties

		private GdmActions _Actions;
		private Subscriptions _Subscriptions;
		private bool _AlertListener;

		public GdmActions Actions
		{
			get { return _Actions; }
			set { _Actions = value; }
		}

		public bool AlertListener
		{
			get { return _AlertListener; }
			set { _AlertListener = value; }
		}

		public Subscriptions Subscriptions
		{
			// Lazily creates the collection on first read, so callers never get null here.
			get { return _Subscriptions ?? (_Subscriptions = new Subscriptions()); }
			set { _Subscriptions = value; }
		}

		public bool HasActions
		{
			get { return _Actions != null; }
		}

		public bool HasSubscriptions
		{
			// Reads the field, not the property, so checking does not create an empty collection.
			get { return _Subscriptions != null; }
		}

		#endregion //Properties

		#region Constructor
		public override void Reset()
		{
			_Actions = null;
			_Subscriptions = null;
			base.Reset();
		}

		public IdeAppContextExt()
		{
		}

		public IdeAppContextExt(GdmActions actions)
		{
			Actions = actions;
		}
		#endregion //Constructor
	}
}
