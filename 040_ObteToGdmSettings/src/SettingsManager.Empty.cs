using System.Diagnostics.CodeAnalysis;
using Microsoft.Win32;
using System.Windows.Forms;
using ObteTo.Gdm;


namespace ObteTo.Gdm.Settings
{
	public static partial class SettingsManager
	{
		
	}
}
