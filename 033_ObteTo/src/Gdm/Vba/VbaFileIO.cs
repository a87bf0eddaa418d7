using System.Runtime.InteropServices;

namespace ObteTo.Gdm.Vba
{
    /// <summary>
    /// The script object VbaApp.FileIO hands out. No script member of it is called by this code
    /// base, so it has none yet.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    public class VbaFileIO
    {
        internal VbaFileIO()
        {
        }
    }
}
