namespace ObteTo.DataLibrary
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using ObteTo.Gdm.Base;

    //
    // IDataProperties
    //
    #region IDataProperties

    /// <summary>
    /// This interface describes basic ObteTo Library properties for all classes.
    /// </summary>
    [ComVisible(false)]
    public interface IDataProperties : IReadOnlyPermission, IReadOnlyUri
    {
        // Properties
        #region Properties
        
        BaseType BaseType { get; }

        DataResultType ResultType { get; }

        AccessorType AccessorType { get; }

        bool ReadOnly { get; }

        string ModelUri { get; }

        string ModelName { get; }

        string ModelDescription { get; }

        string TimeZone { get; }

        string FullRangeUri { get; }

        string RequestedRangeUri { get; }

        string ServerTimeZone { get; }

        int Size { get; }

        string DisplayName { get; }

        string AliasUri { get; }

        bool HasProperties { get; }

        DataProperties Properties { get; set; }

        string RangeUri { get; set; }

        RangeUri Range { get; }

        #endregion
    }

    #endregion

    //
    // StructureColumnOption
    //
    #region StructureColumnOption

    /// <summary>
    /// This enumeration indicates the structure column option to use.
    /// </summary>
    [Serializable]
    [Flags]
    [Guid("C2175CFA-6F53-4701-9BE8-782E9F6ACE35")]
    public enum StructureColumnOption
    {
        /// <summary>
        /// Zero means no option bits are set, so a default-initialized value carries no column
        /// settings.
        /// </summary>
        None,
        /// <summary>
        /// This lowest bit sits inside ColumnTypeMask. The mask spans bits 0-3, which is wide
        /// enough for any StructureColumnType value (0 to 4).
        /// </summary>
        ColumnType = 0x0001,
        /// <summary>
        /// Test column settings against this 4-bit mask. Bits above 0x000F are outside the
        /// column-type field.
        /// </summary>
        ColumnTypeMask = 0x000F,
    }

    #endregion

    //
    // StructureColumnType
    //
    #region StructureColumnType

    /// <summary>
    /// This enumeration indicates the structure column type to use.
    /// </summary>
    [Serializable]
    [Guid("5B556EB7-3ED6-4193-AC48-97D8369BBACF")]
    public enum StructureColumnType 
    {
        /// <summary>
        /// None is 0, so an unset column type reads as None.
        /// </summary>
        None,
        Index,
        Dimension,
        Measure,
        Status,
        Year
    }

    #endregion

    //
    // StructureOption
    //
    #region StructureOption

    /// <summary>
    /// This enumeration indicates the structure option to use.
    /// </summary>
    [Serializable]
    [Flags]
    [Guid("CE738128-0569-49A3-BB0F-56283A0B2CCD")]
    public enum StructureOption 
    {
        /// <summary>
        /// Zero means neither a partition type nor an update strategy bit is set.
        /// </summary>
        None,
        /// <summary>
        /// This is the lowest bit of the 3-bit partition field (bits 0-2). StructurePartitionType
        /// values 0 to 2 fit in that field.
        /// </summary>
        PartitionType = 0x0001,
        /// <summary>
        /// The 0x0007 mask does not overlap 0x0070, so the partition and update-strategy fields can
        /// be combined in one value without clashing.
        /// </summary>
        PartitionTypeMask = 0x0007,
        /// <summary>
        /// This is the lowest bit of the update-strategy field (bits 4-6). For example, 2 × 0x0010
        /// gives 0x0020, which stays within UpdateStrategyMask.
        /// </summary>
        UpdateStrategy = 0x0010,
        /// <summary>
        /// The mask covers bits 4-6. Bit 3 is left unused, between the two fields.
        /// </summary>
        UpdateStrategyMask = 0x0070,
    }

    #endregion

    //
    // StructurePartitionType
    //
    #region StructurePartitionType

    /// <summary>
    /// This enumeration indicates the structure partition type to use.
    /// </summary>
    [Serializable]
    [Guid("EE86B937-FCF2-4530-8C15-B7CDCA9D26B7")]
    public enum StructurePartitionType 
    {
        /// <summary>
        /// None is 0, which is also what an unset partition type reads as.
        /// </summary>
        None,
        Days,
        Rows,
        Year
    }

    #endregion

    //
    // StructureUpdateStrategy
    //
    #region StructureUpdateStrategy

    /// <summary>
    /// This enumeration indicates the structure update strategy to use.
    /// </summary>
    [Serializable]
    [Guid("4AFD53F6-594D-455F-9150-3F80B97B0B7D")]
    public enum StructureUpdateStrategy 
    {
        /// <summary>
        /// AllowDuplicates has value 0, so an uninitialized update strategy behaves as
        /// AllowDuplicates.
        /// </summary>
        AllowDuplicates,
        Overwrite,
        Daily,
        Transactional
    }
    #endregion
}
