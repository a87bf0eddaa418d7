using System;
using System.Windows.Forms;

namespace ObteTo.Gdm.Extensibility
{
    public static class UIExtensions
    {
        /// <summary>
        /// Returns false when no MDI child is active; otherwise it compares window handles.
        /// </summary>
        public static bool IsActiveChild(this Form owner, IntPtr handle)
        {
            return (owner.ActiveMdiChild == null) ? false : owner.ActiveMdiChild.Handle.Equals(handle);
        }
    }

}
