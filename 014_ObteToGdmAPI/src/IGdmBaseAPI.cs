/*
 * Read-only view of a base API connection: its action object, server address, policy, license and
 * feature controls, server info and version, all hidden from COM.
 */
using System;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API {
    [ComVisible(false)]
    public interface IGdmBaseAPI {
        GdmBaseActions API { get; }

        ServerUri ServerUri { get; }

        PolicyControl PolicyControl { get; }

        LicenseControl LicenseControl { get; }

        ReadOnlyPropertyItems ServerInfo { get; }

        FeatureControl FeatureControl { get; }

        Version VersionInfo { get; }
    }
}
