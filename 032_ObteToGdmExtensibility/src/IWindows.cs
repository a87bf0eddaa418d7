/*
 * Declares the IDE's window-management contract: listing, finding, showing, saving, closing and
 * disposing forms, which it sorts into MDI children, owned forms and external forms. Most queries
 * come as overloads that add a Type filter, an IdeMsgOption mask, or both. Where the mask is
 * optional it defaults to AllRecipients, which sets the bit of each of the three groups. Close and
 * dispose methods return a bool, and each has a twin that also passes back an Exception through an
 * out parameter.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Ixbetia.WinACL;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Extensibility
{
	#pragma warning disable CS0618
	public interface IWindows : IDialogs
	{
		/// <summary>
		/// Each name list comes in three scopes, matching the MdiChildren, OwnedForms and
		/// ExternalForms bits, with and without a Type filter.
		/// </summary>
		string[] GetMdiChildrenNames( Type type );
		string[] GetOwnedFormNames( Type type );
		string[] GetExternalFormNames( Type type );
		string[] GetMdiChildrenNames( );
		string[] GetOwnedFormNames( );
		string[] GetExternalFormNames( );
		string[] GetFormNames( Type type
			, IdeMsgOption options = IdeMsgOption.AllRecipients );
		string[] GetFormNames( IdeMsgOption options = IdeMsgOption.AllRecipients );

		bool IsTabNameReserved( string name );
		string GetNextTabName( string name );
		bool IsTabNameNew( string name, IntPtr excludeHandle );
		bool IsTabNameNew( string name );

		[SuppressMessage("Performance", "CA1822:Mark members as static")]
		void RenameTab( Form tab );

		Form FindMdiChild( string name );
		Form FindOwnedForm( string name );
		Form FindExternalForm( string name );
		Form FindForm( string name );
		IdeForm FindIdeForm( string name );

		/// <summary>
		/// The generic overloads return T[], with T constrained to Form; the Form[] versions below
		/// cover the untyped case.
		/// </summary>
		T[] GetForms<T>( IdeMsgOption options = IdeMsgOption.AllRecipients ) where T: Form;
		T[] GetForms<T>( Type type
			, IdeMsgOption options = IdeMsgOption.AllRecipients ) where T: Form;
		T[] GetExternalForms<T>( ) where T: Form;
		T[] GetExternalForms<T>( Type type ) where T: Form;
		T[] GetOwnedForms<T>( ) where T: Form;
		T[] GetOwnedForms<T>( Type type ) where T: Form;
		T[] GetMdiChildren<T>( ) where T: Form;
		T[] GetMdiChildren<T>( Type type ) where T: Form;

		Form[] GetForms( IdeMsgOption options = IdeMsgOption.AllRecipients );
		Form[] GetForms( Type type
			, IdeMsgOption options = IdeMsgOption.AllRecipients );
		Form[] GetExternalForms( Type type );
		Form[] GetOwnedForms( Type type );
		Form[] GetMdiChildren( Type type );
		bool IsMdiChildType( Type type );
		/// <summary>
		/// nint is the native-sized integer, the same type as the IntPtr taken by IsTabNameNew.
		/// </summary>
		Form FindMdiChild( nint handle );

		bool IsFormOpen( string title );
		void ShowWindows( IWin32Window owner = null );
		void ShowWindows( IdeMsgOption options
			, IWin32Window owner = null );
		/// <summary>
		/// The grouping callback receives a Form and an IdeMsgOption and returns a string.
		/// </summary>
		void ShowWindows( Func<Form, IdeMsgOption, string> grouping
			, IWin32Window owner = null );
		void ShowWindows( Func<Form, IdeMsgOption, string> grouping
			, IdeMsgOption options, IWin32Window owner = null );
		void ShowWindow( Form window );
		bool HasFormsChanged( TriState state
			, IdeMsgOption options = IdeMsgOption.AllRecipients );
		DialogResult ShowSaveChanges( TriState state
			, IdeMsgOption options = IdeMsgOption.AllRecipients, IWin32Window owner = null );
		void SaveAllForms( IdeMsgOption options = IdeMsgOption.AllRecipients );

		bool CloseActiveForm( CloseReason reason );
		bool CloseActiveForm( CloseReason reason, out Exception exception );
		bool CloseActiveChild( CloseReason reason );
		bool CloseActiveChild( CloseReason reason, out Exception exception );
		bool CloseAll( CloseReason reason
			, IdeMsgOption options = IdeMsgOption.AllRecipients );
		bool CloseAll( CloseReason reason, out Exception exception
			, IdeMsgOption options = IdeMsgOption.AllRecipients );
		/// <summary>
		/// silent defaults to false only here; the out-Exception overload below makes the caller
		/// pass it.
		/// </summary>
		bool DisposeAllForms( CloseReason reason, bool silent = false
			, IdeMsgOption options = IdeMsgOption.AllRecipients );
		bool DisposeAllForms( CloseReason reason, out Exception exception, bool silent
			, IdeMsgOption options = IdeMsgOption.AllRecipients );
	}
}
