namespace ObteTo.Gdm
{
    /// <summary>
    /// A program's own help: its title, its address and its topics (the help-topics XML, or a
    /// path to it), applied through <see cref="HelpManager.SetCustomHelp"/>. Null parts keep the
    /// default help.
    /// </summary>
    public class CustomHelpSettings
    {
        public string Title { get; set; }
        public string Url { get; set; }
        public string Xml { get; set; }

        public CustomHelpSettings()
        {
        }

        public CustomHelpSettings(string title, string url, string xml)
        {
            Title = title;
            Url = url;
            Xml = xml;
        }
    }
}
