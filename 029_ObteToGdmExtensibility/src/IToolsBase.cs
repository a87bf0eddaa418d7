namespace ObteTo.Gdm.Extensibility
{
    /// <summary>   Tools base. </summary>
    public interface IToolsBase : Ixbetia.WinACL.IDialogs, API.IGdmAPI, API.IGdmBaseAPI
    {
        /// <summary>   (Extension) Gets a value indicating whether this object is connected. </summary>
        /// <value> True if connected, false if not. </value>
        bool Connected { get; }
    }
}
