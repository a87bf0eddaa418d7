/*
 * Shows the Windows Forms wait cursor for the lifetime of an instance, optionally running a begin
 * action on creation and an end action on disposal.
 */
using System;
using System.Windows.Forms;

namespace ObteTo.Gdm
{
	public class WaitCursor : IDisposable
	{
		private readonly Cursor _Previous;
		private readonly Action _Begin;
		private readonly Action _End;

		public Cursor Previous
		{
			get { return _Previous; }
		}

		public Cursor Current
		{
			get { return Cursor.Current; }
		}

		public Action Begin
		{
			get { return _Begin; }
		}

		public Action End
		{
			get { return _End; }
		}

		public WaitCursor()
		{
			_Previous = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
		}

		public WaitCursor(Action begin, Action end) : this()
		{
			_Begin = begin;
			_End = end;

			// Begin runs after the wait cursor is already set, because this() runs first.
			_Begin?.Invoke();
		}

		public static void Show()
		{
			Cursor.Current = Cursors.WaitCursor;
		}

		public static void Reset()
		{
			Cursor.Current = Cursors.Default;
		}

		public void Dispose()
		{
			_End?.Invoke();

			// The saved cursor comes back only if the wait cursor is still current, so a cursor
			// changed meanwhile by other code is left alone.
			if(Cursors.WaitCursor.Equals(Cursor.Current))
			{
				Cursor.Current = _Previous;
			}
		}
	}
}
