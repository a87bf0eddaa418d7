using System;


using System.Windows.Forms;


namespace ObteTo.Gdm.Extensibility {
    /// <summary>
    /// Specifies casing.
    /// </summary>
    [Flags]
    public enum CasingType {
        /// <summary>Every first letter is capitalized, all others are lowercase</summary>
        TitleCase = (int)CharacterCasing.Normal,

        /// <summary>Only first letter is capitalized, all others are lowercase</summary>
        SentenceCase = -1,

        /// <summary>All the letters are uppercase</summary>
        Uppercase = (int)CharacterCasing.Upper,

        /// <summary>All the letters are lowercase</summary>
        Lowercase = (int)CharacterCasing.Lower,

        /// <summary>Inverts a letter's casing: lowercase->uppercase, uppercase->lowercase</summary>
        ToggleCase = -2,

        /// <summary>First letter is lowercase, first letter of each following word is uppercase</summary>
        CamelCase = -3
    }
}
