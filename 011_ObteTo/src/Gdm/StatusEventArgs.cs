using System;

namespace ObteTo.Gdm
{
    /// <summary>A status text a manager or tool reports (null or empty clears the status).</summary>
    public class StatusEventArgs : EventArgs
    {
        public StatusEventArgs(string text)
        {
            Text = text;
        }

        /// <summary>The text to show in the status bar.</summary>
        public string Text { get; }
    }

    /// <summary>Handles a status text report.</summary>
    public delegate void OnStatusEventHandler(object sender, StatusEventArgs e);
}
