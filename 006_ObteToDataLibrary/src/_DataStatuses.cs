/*
 * Declares the members for a status record: separate check, action, multi-source check and
 * delivery state enums, a bool lock flag, a double Value and an object Tag, all settable. XML/JSON
 * conversion, cloning and copying are included.
 */
namespace ObteTo.DataLibrary
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using ObteTo.Gdm.Base;

    //
    // _DataStatuses
    //
    [CLSCompliant(false)]
    [Guid("F98A7C5F-CF91-4B2A-A715-1B9A0425E27C")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _DataStatuses
    {
        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        DataStatuses Clone();

        void CopyFrom(DataStatuses statuses);

        void CopyTo(DataStatuses statuses);

        DataCheckState CheckState { get; set; }

        DataActionState ActionState { get; set; }

        DataMultiSourceCheckState MultiSourceCheckState { get; set; }

        DataDeliveryState DeliveryState { get; set; }
        
        bool LockedState { get; set; }

        double Value { get; set; }

        object Tag { get; set; }

        /// <summary>
        /// ToString is declared again so it is a member of this interface itself.
        /// </summary>
        string ToString();
    }

}
