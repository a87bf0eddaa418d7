// Stand-in for the Office shared interop types (Microsoft.Office.Core, office.dll), which can't be
// had here: plain interfaces and enums in the interop's style, with only the members the suite's
// code calls. No Office application runs, so nothing implements them; the Office add-in host
// (stubs/ObroVik) would hand real objects over. IRibbonControl is not declared here: ObroVik.MSO
// holds it.
using System.Collections;

namespace Microsoft.Office.Core
{
    public enum MsoDocProperties
    {
        msoPropertyTypeNumber = 1,
        msoPropertyTypeString = 4
    }

    /// <summary>
    /// The command bars of an Office application.
    /// </summary>
    public interface _CommandBars : IEnumerable
    {
        CommandBar this[object Index] { get; }
    }

    public interface CommandBars : _CommandBars
    {
    }

    public interface CommandBar
    {
        CommandBarControls Controls { get; }
    }

    public interface CommandBarControls : IEnumerable
    {
        int Count { get; }
        CommandBarControl this[object Index] { get; }
    }

    public interface CommandBarControl
    {
        bool Enabled { get; set; }
    }

    /// <summary>
    /// A built-in or custom property of a document.
    /// </summary>
    public interface DocumentProperty
    {
        string Name { get; set; }
        object Value { get; set; }
    }

    /// <summary>
    /// The built-in or custom properties of a document.
    /// </summary>
    public interface DocumentProperties : IEnumerable
    {
        DocumentProperty Add(string Name, bool LinkToContent, object Type = null, object Value = null, object LinkSource = null);
    }
}
