namespace ObteTo.Gdm.Settings
{
    /// <summary>
    /// Options of a settings import, carried by SettingsManager's import state.
    /// </summary>
    internal enum ImportSettingOption
    {
        None = 0,
    }
}
