/*
 * Plug-in info adding settable load and connect-error switches, flags, and a running state;
 * IPluginInfos, internal here, reports connection and offers Update.
 */
using System;

namespace ObteTo.Gdm.Extensibility
{
    public interface IPluginInfo : IExtensionInfo
    {
        bool LoadOnStartup { get; set; }
        bool LoadOnRun { get; set; }
        bool ErrorOnConnect { get; set; }

        int Flags { get; }
        int GetFlags();

        bool IsRunning { get; }
    }

    interface IPluginInfos
    {
        bool IsConnected { get; }
        bool Update();
    }
}
