/*
 * Declares a link record between two models under a fixed COM GUID: XML and JSON conversion,
 * cloning and copying, and settable id, type, end points, description, uri and a free Tag.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    [GuidAttribute("F58A2346-7184-4693-A04C-FFEBACF27816")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _ModelLink
    {
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        ModelLink Clone();
        void CopyFrom(ModelLink link);
        void CopyTo(ModelLink link);

        // *********************************************************************
        //  Properties
        // *********************************************************************
        int Id { get; set; }
        int TypeId { get; set; }
        /// <summary>
        /// Both ends are plain int model ids, not ModelInfo references.
        /// </summary>
        int FromModelId { get; set; }
        int ToModelId { get; set; }
        string Description { get; set; }
        bool DropLink { get; set; }
        string Uri { get; set; }
        object Tag { get; set; }
    }
}
