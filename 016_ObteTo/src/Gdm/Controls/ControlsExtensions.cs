using System.Collections;

namespace ObteTo.Gdm.Controls
{
    /// <summary>
    /// Small helpers the controls of this part call that no referenced part provides.
    /// </summary>
    internal static class ControlsExtensions
    {
        /// <summary>
        /// True when index names an existing entry of the list.
        /// </summary>
        public static bool IsIndexValid(this IList list, int index)
        {
            return index >= 0 && index < list.Count;
        }
    }
}
