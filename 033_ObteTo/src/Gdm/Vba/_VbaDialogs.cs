/*
 * Declares the general dialogs a script can open. These are pickers for range, frequency, scale
 * and date, a server choice, and the font, color, folder and file dialogs. Each Show method
 * returns a VbaDialogResult, and the choice is read afterwards from a property such as
 * SelRangeUri, SelStartDate, Font, Color or Filenames.
 */
using System;
using System.ComponentModel;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using stdole;

namespace ObteTo.Gdm.Vba
{
	/// <summary>
	///  VbaDialogs interface definition.
	/// </summary>
	[CLSCompliant(false), EditorBrowsable(EditorBrowsableState.Never)]
	public interface _VbaDialogs
	{
		VbaDialogResult ShowSelectRange(RangeKind kind);
		VbaDialogResult ShowSelectFrequency();
		VbaDialogResult ShowSelectScale();
		VbaDialogResult ShowPickDateTime();
		VbaDialogResult ShowPickDate();
		RangeUri SelRangeUri { get; }
		DateTime SelEndDate { get; }
		DateTime SelStartDate { get; }
		StringCollection GetAllServers();
		ServerUri GetDefaultServer();
		VbaDialogResult ShowSelectServer();
		ServerUri SelServerUri { get; }
		/// <summary>
		/// Each flags parameter has a default, so scripts may call these dialogs with no argument.
		/// </summary>
		VbaDialogResult ShowSelectFont(VbaFontDialogFlags flags = VbaFontDialogFlags.Default);
		VbaDialogResult ShowSelectColor(VbaColorDialogFlags flags = VbaColorDialogFlags.AllowFullOpen);
		VbaDialogResult ShowFolderBrowser(VbaFolderBrowserDialogFlags flags = VbaFolderBrowserDialogFlags.None);
		VbaDialogResult ShowOpenFile(VbaFileDialogFlags flags = VbaFileDialogFlags.DefaultOpenFile);
		VbaDialogResult ShowSaveFile(VbaFileDialogFlags flags = VbaFileDialogFlags.DefaultSaveFile);
		StdFont Font { get; }
		StringCollection Filenames { get; }
		int Color { get; }
		/// <summary>
		/// These file-dialog settings are read-write, so a script can set them before calling
		/// ShowOpenFile or ShowSaveFile.
		/// </summary>
		string Filename { get; set; }
		string InitialDir { get; set; }
		string DefaultExt { get; set; }
		int FilterIndex { get; set; }
		string Filter { get; set; }
		string Title { get; set; }
		string Description { get; set; }
		bool Canceled { get; }
		VbaDialogResult DialogResult { get; }
		void Reset();
	}
}
