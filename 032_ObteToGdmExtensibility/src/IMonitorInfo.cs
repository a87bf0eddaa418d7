/*
 * Extension info adding flags, a stock marker and load state.
 */
using System;

namespace ObteTo.Gdm.Extensibility
{
    public interface IMonitorInfo : IExtensionInfo
    {
        int Flags { get; }

        bool IsStock { get; }
        bool CanLoad { get; }
        bool IsLoaded { get; }
    }

}
