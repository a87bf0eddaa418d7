namespace ObteTo.Gdm.DataContent
{
    /// <summary>
    /// Represents the package types.
    /// </summary>
    internal enum PackageType
    {
        /// <summary>
        /// Indicates that the package is an FuturesSettlements package type.
        /// </summary>
        FuturesSettlements = 1,

        /// <summary>
        /// Indicates that the package is an Futures package type.
        /// </summary>
        FuturesRealTime,

        /// <summary>
        /// Indicates that the package is an Options package type.
        /// </summary>
        Options,

        /// <summary>
        /// Indicates that the package is an Curves package type.
        /// </summary>
        Curves,

        /// <summary>
        /// Indicates that the package is an Fundamentals package type.
        /// </summary>
        Fundamentals,

        /// <summary>
        /// Indicates that the package is an other package type.
        /// </summary>
        Other
    }
}
