using System.Windows.Forms;

namespace ObteTo.Gdm
{
    public static partial class GdmExtensions
    {
        /// <summary>
        /// Sets how the form shows before Show/ShowDialog: in the taskbar or not (ShowInTaskbar or
        /// AppWindowStyle); the minimize and maximize boxes and a sizable border when asked for
        /// (left as designed otherwise); Center puts it in the middle of the screen (as a modal
        /// report is shown: "centred on the screen and owned by owner").
        /// </summary>
        public static void SetShowOptions(this Form form, FormShowOption options)
        {
            form.ShowInTaskbar = (options & (FormShowOption.ShowInTaskbar | FormShowOption.AppWindowStyle)) != 0;
            if (options.HasFlag(FormShowOption.MinimizeBox)) form.MinimizeBox = true;
            if (options.HasFlag(FormShowOption.MaximizeBox)) form.MaximizeBox = true;
            if (options.HasFlag(FormShowOption.Sizable)) form.FormBorderStyle = FormBorderStyle.Sizable;
            if (options.HasFlag(FormShowOption.Center))
                form.StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
