/*
 * Names the kinds of rule package content a browse can request, with None first and so equal to
 * zero.
 */
using System.Windows.Forms;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Intelligence.API;

namespace ObteTo.Gdm.Intelligence {
    public enum PackageContentType {
        None,
        Rules,
        Functions,
        Imports,
    }
}
