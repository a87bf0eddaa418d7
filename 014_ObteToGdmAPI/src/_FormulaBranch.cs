/*
 * COM-facing members of one formula branch: its own id, the FormulaId it belongs to, a name, an
 * EffectiveDate, IsEnabled and IsDefault switches, plus XML and JSON round-tripping, cloning,
 * copying and a Tag.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API {
    [Guid("C02DB9B7-F4ED-4AF3-839B-5A396D991814"), CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _FormulaBranch {
        new string ToString();

        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        FormulaBranch Clone();

        void CopyFrom(FormulaBranch branch);

        void CopyTo(FormulaBranch branch);

        int Id { get; set; }

        int FormulaId { get; set; }

        string Name { get; set; }

        DateTime EffectiveDate { get; set; }

        bool IsEnabled { get; set; }

        bool IsDefault { get; set; }

        object Tag { get; set; }
    }
}
