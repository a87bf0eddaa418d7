/*
 * Exposes the IDE app's dialogs manager to COM scripts as common pickers for ranges, dates,
 * frequency, scale, servers, fonts, colours, folders and files. Each Show method opens a dialog
 * and returns the result cast to VbaDialogResult; the chosen values are then read from the Sel
 * properties or from Font, Color, Filename and Filenames. File options such as Filter, InitialDir
 * and DefaultExt are stored on the same manager the file dialogs use. Font, Color and the string
 * lists are converted into StdFont, an int and StringCollection on the way out.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;

using stdole;

using Ixbetia.WinACL;

namespace ObteTo.Gdm.Vba
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_VbaDialogs))]
    [Guid("F4AA7768-E597-4d30-8A45-9BFF6772D5FF")]
    public class VbaDialogs : _VbaDialogs
    {
        private readonly IdeAppImpl _IdeApp;

        #region CommonDialogs Methods
        public VbaDialogResult ShowSelectRange(RangeKind kind)
        {
            return (VbaDialogResult)Dialogs.ShowSelectRange(kind);
        }

        public VbaDialogResult ShowSelectFrequency()
        {
            return (VbaDialogResult)Dialogs.ShowSelectFrequency();
        }

        public VbaDialogResult ShowSelectScale()
        {
            return (VbaDialogResult)Dialogs.ShowSelectScale();
        }

        public VbaDialogResult ShowPickDateTime()
        {
            return (VbaDialogResult)Dialogs.ShowPickDateTime();
        }

        public VbaDialogResult ShowPickDate()
        {
            return (VbaDialogResult)Dialogs.ShowPickDate();
        }

        public RangeUri SelRangeUri { get { return Dialogs.SelRangeUri; } }
        public DateTime SelEndDate { get { return Dialogs.SelEndDate; } }
        public DateTime SelStartDate { get { return Dialogs.SelStartDate; } }
        #endregion

        #region ShowSelectServer Methods

        /// <summary>
        /// Wraps the manager's server list in a new StringCollection on each call.
        /// </summary>
        public StringCollection GetAllServers()
        {
            return new StringCollection(Dialogs.GetAllServers());
        }

        public ServerUri GetDefaultServer()
        {
            return Dialogs.GetDefaultServer();
        }

        public VbaDialogResult ShowSelectServer()
        {
            return (VbaDialogResult)Dialogs.ShowSelectServer();
        }

        public ServerUri SelServerUri { get { return Dialogs.SelServerUri; } }
        #endregion

        #region IDialogs Members

        public VbaDialogResult ShowSelectFont(VbaFontDialogFlags flags = VbaFontDialogFlags.Default)
        {
            // Flags pass through by numeric cast, so every Vba flag enum must keep the same bit
            // values as the manager's flag enum it maps to.
            return (VbaDialogResult)Dialogs.ShowSelectFont((FontDialogFlags)flags);
        }

        public VbaDialogResult ShowSelectColor(VbaColorDialogFlags flags = VbaColorDialogFlags.AllowFullOpen)
        {
            return (VbaDialogResult)Dialogs.ShowSelectColor((ColorDialogFlags)flags);
        }

        public VbaDialogResult ShowFolderBrowser(VbaFolderBrowserDialogFlags flags = VbaFolderBrowserDialogFlags.None)
        {
            // The starting folder is fixed to Environment.SpecialFolder.Personal, the user's
            // Documents folder.
            return (VbaDialogResult)Dialogs.ShowFolderBrowser(Environment.SpecialFolder.Personal, (FolderBrowserDialogFlags)flags);
        }

        public VbaDialogResult ShowOpenFile(VbaFileDialogFlags flags = VbaFileDialogFlags.DefaultOpenFile)
        {
            return (VbaDialogResult)Dialogs.ShowOpenFile((FileDialogFlags)flags);
        }

        public VbaDialogResult ShowSaveFile(VbaFileDialogFlags flags = VbaFileDialogFlags.DefaultSaveFile)
        {
            return (VbaDialogResult)Dialogs.ShowSaveFile((FileDialogFlags)flags);
        }

        #region Aliased Methods

        [CLSCompliant(false)]
        public StdFont Font
        {
            get
            {
                System.Drawing.Font font = Dialogs.Font;
                // Returns null when the manager has no font; otherwise converts the System.Drawing
                // font to an OLE StdFont for COM callers.
                return (font == null ? null : font.ToOleFont());
            }
        }

        public StringCollection Filenames { get { return new StringCollection(Dialogs.Filenames); } }
        /// <summary>
        /// Packs the colour as 32-bit ARGB with alpha in the high byte, so opaque red reads as
        /// -65536 (0xFFFF0000), which differs from the BGR layout of OLE colour values.
        /// </summary>
        public int Color { get { return Dialogs.Color.ToArgb(); } }

        #endregion

        #region Other Methods

        public string Filename { get { return Dialogs.Filename; } set { Dialogs.Filename = value; } }
        public string InitialDir { get { return Dialogs.InitialDir; } set { Dialogs.InitialDir = value; } }
        public string DefaultExt { get { return Dialogs.DefaultExt; } set { Dialogs.DefaultExt = value; } }
        public int FilterIndex { get { return Dialogs.FilterIndex; } set { Dialogs.FilterIndex = value; } }
        public string Filter { get { return Dialogs.Filter; } set { Dialogs.Filter = value; } }
        public string Title { get { return Dialogs.Title; } set { Dialogs.Title = value; } }
        public string Description { get { return Dialogs.Description; } set { Dialogs.Description = value; } }
        public bool Canceled { get { return Dialogs.Canceled; } }

        public VbaDialogResult DialogResult
        {
            get { return (VbaDialogResult)Dialogs.DialogResult; }
            protected internal set { ((Ixbetia.WinACL.IDialogs)Dialogs).DialogResult = (System.Windows.Forms.DialogResult)value; }
        }

        public void Reset()
        {
            Dialogs.Reset();
        }

        #endregion
        #endregion

        /// <summary>
        /// Read on every call instead of stored, so all members follow the IDE app's current
        /// dialogs manager.
        /// </summary>
        internal DialogsManager Dialogs { get { return _IdeApp.Dialogs; } }

        internal VbaDialogs(IdeAppImpl ideApp)
        {
            _IdeApp = ideApp;
        }
    }
}
