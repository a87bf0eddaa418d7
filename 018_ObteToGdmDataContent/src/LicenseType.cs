namespace ObteTo.Gdm.DataContent
{
    /// <summary>
    /// Represents the license type code.
    /// </summary>
    internal enum LicenseType
    {
        /// <summary>
        /// Indicates the license is not applicable..
        /// </summary>
        NotApplicable = 1,

        /// <summary>
        /// Indicates the license is user based.
        /// </summary>
        UserBased,
        
        /// <summary>
        /// Indicates the license is functional area based.
        /// </summary>
        FunctionalAreas,

        /// <summary>
        /// Indicates the license is unrestricted.
        /// </summary>
        Unrestricted,

        /// <summary>
        /// Indicates the license is internal.
        /// </summary>
        Internal
    }
}
