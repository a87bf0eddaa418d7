/*
 * Declares the members for a descriptive record of one function: class name, category, name,
 * alias, parameters, example and description, all settable strings. An object Tag, XML/JSON
 * conversion, cloning and copying complete it.
 */
namespace ObteTo.DataLibrary
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using ObteTo.Gdm.Base;

    //
    // _FunctionInfo
    //
    [CLSCompliant(false)]
    [Guid("1F0471CE-2E67-4536-8299-AC781109F15F")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface _FunctionInfo 
    {
        string ToXml();

        void FromXml(string xml);

        string ToJson();

        void FromJson(string json);

        FunctionInfo Clone();

        /// <summary>
        /// CopyFrom and CopyTo each take an existing FunctionInfo, while Clone returns a new one.
        /// </summary>
        void CopyFrom(FunctionInfo info);

        void CopyTo(FunctionInfo info);

        string ClassName { get; set; }

        string Category { get; set; }

        string Name { get; set; }

        string AliasName { get; set; }

        string Parameters { get; set; }

        string Example { get; set; }

        string Description { get; set; }

        object Tag { get; set; }
    }

}
