namespace ObteTo.Gdm.Extensibility
{
    /// <summary>   Context for the tools. </summary>
    public interface IToolsContext
    {
        /// <summary>   (Extension) Gets a value indicating whether this object has tools. </summary>
        /// <value> True if this object has tools, false if not. </value>
        bool HasTools { get; }

        /// <summary>   Gets or sets the tools. </summary>
        /// <value> The tools. </value>
        IToolsManager Tools { get; set; }
    }
}
