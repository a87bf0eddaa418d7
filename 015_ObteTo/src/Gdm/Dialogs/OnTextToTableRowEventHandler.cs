namespace ObteTo.Gdm.Dialogs
{
    /// <summary>
    /// Represents the callback method to call when a <see cref="CommonDialogs.DisplayTextRecordToTable"/> event occurs.
    /// </summary>
    public delegate void OnTextToTableRowEventHandler(object sender, TextToTableRowEventArgs e);
}
