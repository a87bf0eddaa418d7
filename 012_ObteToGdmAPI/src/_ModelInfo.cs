/*
 * Declares the members of a model record under a fixed COM GUID: conversion to and from XML and
 * JSON, cloning and copying, identity and template fields, a read-only permission with a test
 * method, and a free Tag slot.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    [GuidAttribute("64196A77-AE51-4A7D-B3B2-1E1C0884AD6B")]
    [CLSCompliant(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _ModelInfo
    {
        /// <summary>
        /// The From methods return void, so their result lands on the instance they are called on
        /// rather than in a new object.
        /// </summary>
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        ModelInfo Clone();
        void CopyFrom(ModelInfo model);
        void CopyTo(ModelInfo model);

        // *********************************************************************
        //  Properties
        // *********************************************************************
        int Id { get; set; }
        string Category { get; set; }
        string Code { get; set; }
        string Name { get; set; }
        int TypeId { get; set; }
        string Description { get; set; }
        string DefaultProfile { get; set; }
        int TemplateId { get; set; }
        int DatasetPackageId { get; set; }
        int Status { get; set; }
        string Uri { get; set; }

        Permission Permission { get; }
        string PermissionText { get; }

        bool HasTemplate { get; }
        object Tag { get; set; }
        PropertyCheckState PropertyCheckState { get; set; }
        bool HasPermission(Permission permission);
        string ToString();
    }
}
