/*
 * Declares a property record tied to a model and a template under a fixed COM GUID. It holds the
 * ModelInfo, TemplateInfo and value set together with their names and uri as plain strings.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API {
    [GuidAttribute("F17AC77D-A8B0-4D8A-9D03-CE8B046D1C06")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _ModelProperty {
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        ModelProperty Clone();
        void CopyFrom(ModelProperty property);
        void CopyTo(ModelProperty property);

        // *********************************************************************
        //  Properties
        // *********************************************************************
        int Id { get; set; }
        /// <summary>
        /// Model, Template and Properties are settable, while HasModel, HasTemplate and
        /// HasProperties are read-only, so callers can test for each before reading it.
        /// </summary>
        ModelInfo Model { get; set; }
        TemplateInfo Template { get; set; }
        ModelPropertyValues Properties { get; set; }
        string ModelName { get; set; }
        string Description { get; set; }
        string ModelUri { get; set; }
        string TemplateName { get; set; }
        Permission Permission { get; }
        string PermissionText { get; }
        bool HasProperties { get; }
        bool HasModel { get; }
        bool HasTemplate { get; }
        object Tag { get; set; }

        bool HasPermission(Permission permission);
        string ToString();
    }
}
