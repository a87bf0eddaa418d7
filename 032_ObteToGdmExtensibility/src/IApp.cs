/*
 * Gives extensions the application's CommonDialogs object through Dialogs.
 */
using System.Windows.Forms;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Resources;


namespace ObteTo.Gdm.Extensibility
{
    public interface IApp
    {
        CommonDialogs Dialogs { get; }
    }
}
