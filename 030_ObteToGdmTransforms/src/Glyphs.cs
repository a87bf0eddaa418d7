namespace ObteTo.Gdm.Transforms
{
    /// <summary>
    /// The global icon ids of the check column glyphs of the report grids (the same ids the other
    /// parts' check columns use: 1702 checked, 1703 unchecked, 1747 undefined state).
    /// </summary>
    internal static class Glyphs
    {
        public const int Checked = 1702;
        public const int Unchecked = 1703;
        public const int Indeterminate = 1747;
    }
}
