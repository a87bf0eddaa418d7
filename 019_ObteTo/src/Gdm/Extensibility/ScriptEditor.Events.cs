namespace ObteTo.Gdm.Extensibility
{
	using System;
	using System.Collections.Generic;
	using System.Xml.Serialization;

	using ObteTo.Gdm;
	using ObteTo.Gdm.Core;

	public partial class ScriptEditor
	{
		/// <summary> Raised when the OverwriteMode value changes.
		/// </summary>
		public event EventHandler OverwriteModeChanged
		{
			// Handlers are kept in a lazily created list, so the list stays null until the first
			// subscription.
			add
			{
				(this.e_OverwriteModeChanged ?? (this.e_OverwriteModeChanged = new List<EventHandler>())).Add(value);
			}
			remove
			{
				// Removing a handler that was never added, or removing before any add, does
				// nothing.
				e_OverwriteModeChanged?.Remove(value);
			}
		}
		/// <summary> Raises the <see cref="OverwriteModeChanged" /> event.
		/// </summary>
		protected internal void RaiseOverwriteModeChanged(object sender, EventArgs e)
		{
			// Handlers run in subscription order; a handler that adds or removes handlers of this
			// event during the raise changes the list being iterated.
			this.e_OverwriteModeChanged?.ForEach(delegate(EventHandler h)
			{
				if (h != null)
				{
					h(sender, e);
				}
			});
		}

		/// <summary>
		/// Raised when the text selection changes.
		/// </summary>
		public event EventHandler SelectionChanged
		{
			add
			{
				(this.e_SelectionChanged ?? (this.e_SelectionChanged = new List<EventHandler>())).Add(value);
			}
			remove
			{
				e_SelectionChanged?.Remove(value);
			}
		}

		/// <summary>
		/// Raises the <see cref="SelectionChanged" /> event.
		/// </summary>
		protected internal void RaiseSelectionChanged(object sender, EventArgs e)
		{
			this.e_SelectionChanged?.ForEach(delegate(EventHandler h)
			{
				if (h != null)
				{
					h(sender, e);
				}
			});
		}

		/// <summary>
		/// Raised when the text property changes.
		/// </summary>
		public event EventHandler TextChanged
		{
			add
			{
				(this.e_TextChanged ?? (this.e_TextChanged = new List<EventHandler>())).Add(value);
			}
			remove
			{
				e_TextChanged?.Remove(value);
			}
		}

		/// <summary>
		/// Raises the <see cref="TextChanged" /> event.
		/// </summary>
		protected internal void RaiseTextChanged(object sender, EventArgs e)
		{
			this.e_TextChanged?.ForEach(delegate(EventHandler h)
			{
				if (h != null)
				{
					h(sender, e);
				}
			});
		}

		/// <summary>
		/// Raised when the text property may be modified.
		/// </summary>
		public event EventHandler TextUpdate
		{
			add
			{
				(this.e_TextUpdate ?? (this.e_TextUpdate = new List<EventHandler>())).Add(value);
			}
			remove
			{
				e_TextUpdate?.Remove(value);
			}
		}

		/// <summary>
		/// Raises the <see cref="TextUpdate" /> event.
		/// </summary>
		protected internal void RaiseTextUpdate(object sender, EventArgs e)
		{
			this.e_TextUpdate?.ForEach(delegate(EventHandler h)
			{
				if (h != null)
				{
					h(sender, e);
				}
			});
		}

		/// <summary>
		/// Occurs when a command is executed.
		/// </summary>
		[CLSCompliant(false)]
		public event IdeCmdExecuteEventHandler CmdExecute
		{
			add
			{
				(this.e_CmdExecute ?? (this.e_CmdExecute = new List<IdeCmdExecuteEventHandler>())).Add(value);
			}
			remove
			{
				e_CmdExecute?.Remove(value);
			}
		}
		/// <summary>
		/// Raises the <see cref="CmdExecute" /> event.
		/// </summary>
		[CLSCompliant(false)]
		protected internal void RaiseCmdExecute(object sender, IdeCmdExecuteEventArgs e)
		{
			// Nothing is raised when no handler was ever added; the argument object is then
			// returned to the caller untouched.
			if (this.e_CmdExecute == null) return;
			// This ForEach overload also receives the event arguments, so it can act on the shared
			// Handled flag between handlers.
			this.e_CmdExecute.ForEach(e, delegate(IdeCmdExecuteEventHandler h)
			{
				if (h != null)
				{
					h(sender, e);
				}
			});
		}

		/// <summary>
		/// Occurs when a command is queried.
		/// </summary>
		[CLSCompliant(false)]
		public event IdeCmdUpdateEventHandler CmdUpdate
		{
			add
			{
				(this.e_CmdUpdate ?? (this.e_CmdUpdate = new List<IdeCmdUpdateEventHandler>())).Add(value);
			}
			remove
			{
				e_CmdUpdate?.Remove(value);
			}
		}
		/// <summary>
		/// Raises the <see cref="CmdUpdate" /> event.
		/// </summary>
		[CLSCompliant(false)]
		protected internal void RaiseCmdUpdate(object sender, IdeCmdUpdateEventArgs e)
		{
			if (this.e_CmdUpdate == null) return;
			this.e_CmdUpdate.ForEach(e, delegate(IdeCmdUpdateEventHandler h)
			{
				if (h != null)
				{
					h(sender, e);
				}
			});
		}
	}
}
