/*
 * Internal server-administration contract: read settings by section, delete and update them, and
 * read system properties and session info.
 */
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API {
    internal interface IServerAdminCompositeService : ICompositeService {
        ServerSetting[] GetServerSettings(string section);
        void DeleteServerSettings(int[] ids);
        ServerSetting[] UpdateServerSettings(ServerSetting[] settings);
        PropertyItem[] GetSystemProperties();
        SessionInfo[] GetSessionInfos();
    }
}
