namespace ObteTo.Gcb.Ide
{
    /// <summary>
    /// One registered extension, filled in by Extensions from its registry subkey
    /// (SOFTWARE\ObteTo\GCB6\Extensions\key); Location is the resolved assembly file.
    /// </summary>
    internal class Extension
    {
        public string Key { get; set; }

        public string AssemblyName { get; set; }

        public string AssemblyPath { get; set; }

        public string Location { get; set; }

        public string Name { get; set; }

        public string Version { get; set; }

        public string Description { get; set; }
    }
}
