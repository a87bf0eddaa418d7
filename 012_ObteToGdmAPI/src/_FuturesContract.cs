/*
 * Declares the member set a futures contract exposes under a fixed interface identifier: XML and
 * JSON round-trips, cloning, two-way copying and string-typed fields, with no Id and no permission
 * members.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.API
{
    [Guid("E4F3348E-5214-48C5-8314-AFC2220F72F7")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _FuturesContract
    {
        #region Methods
        string ToXml();
        void FromXml(string xml);

        string ToJson();
        void FromJson(string json);

        FuturesContract Clone();

        void CopyFrom(FuturesContract contract);

        void CopyTo(FuturesContract contract);

        #region Property Methods

        /// <summary>
        /// ExpiryDate and OnDate are typed as strings, not DateTime.
        /// </summary>
        string ExpiryDate { get; set; }

        string Uri { get; set; }

        string OnDate { get; set; }

        string RolloverCode { get; set; }

        string Period { get; set; }

        string InversePeriod { get; set; }

        object Tag { get; set; }

        #endregion

        string ToString();
        #endregion
    }
}
