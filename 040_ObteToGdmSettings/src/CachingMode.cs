namespace ObteTo.Gdm.Settings
{
    /// <summary>
    /// How the client caches server data (setting "CachingMode", stored as its number). Off (None)
    /// fetches on demand; SuperFetch fetches ahead; PreCaching (Preload) also fills the caches at
    /// start.
    /// </summary>
    public enum CachingMode
    {
        None = 0,
        Off = None,
        SuperFetch = 1,
        PreCaching = 2,
        Preload = PreCaching,
    }
}
