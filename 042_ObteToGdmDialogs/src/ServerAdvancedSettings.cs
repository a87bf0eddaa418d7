/*
 * Mutable value struct of proxy, timeout, compression and dialog fields; assignment copies it.
 */
namespace ObteTo.Gdm.Dialogs
{
	internal struct ServerAdvancedSettings
	{
		public string ProxyServer;
		public int ProxyPort;
		public int Timeout;
		public bool EnableCompression;
		public bool ShowConnectionDialog;
	}
}
