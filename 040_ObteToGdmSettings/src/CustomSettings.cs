/*
 * Holds one settings entry's customization: a key, an XML string, an array of keys to hide, and a
 * visual theme and color scheme. Being a struct, it is copied on assignment, and the shorter
 * constructors chain down to the three-argument one.
 */
namespace ObteTo.Gdm.Settings
{
    public struct CustomSettings
    {
        private string _Key;

        public string Key
        {
            get { return _Key; }
            set { _Key = value; }
        }

        private string _Xml;

        public string Xml
        {
            get { return _Xml; }
            set { _Xml = value; }
        }

        private string[] _HideKeys;

        public string[] HideKeys
        {
            get { return _HideKeys; }
            set { _HideKeys = value; }
        }

        private VisualTheme _VisualTheme;

        public VisualTheme VisualTheme
        {
            get { return _VisualTheme; }
            set { _VisualTheme = value; }
        }

        private ColorScheme _ColorScheme;

        public ColorScheme ColorScheme
        {
            get { return _ColorScheme; }
            set { _ColorScheme = value; }
        }

        /// <summary>
        /// The copy is field by field, but HideKeys is an array, so the source and the copy share
        /// one array and a change to its elements shows in both.
        /// </summary>
        public CustomSettings(CustomSettings settings)
        {
            _Key = settings.Key;
            _Xml = settings.Xml;
            _HideKeys = settings.HideKeys;
            _VisualTheme = settings.VisualTheme;
            _ColorScheme = settings.ColorScheme;
        }

        public CustomSettings(string key)
            : this(key, null)
        {
        }

        public CustomSettings(string key, string xml)
            : this(key, xml, null)
        {
        }

        /// <summary>
        /// Every chained constructor ends here, so theme and scheme start as Automatic;
        /// default(CustomSettings) skips all constructors and leaves them at the enum's zero value.
        /// </summary>
        public CustomSettings(string key, string xml, string[] hideKeys)
        {
            _Key = key;
            _Xml = xml;
            _HideKeys = hideKeys;
            _VisualTheme = VisualTheme.Automatic;
            _ColorScheme = ColorScheme.Automatic;
        }
    }
}
