/*
 * Keeps registry-like settings in an XML document rooted at a registry element. Nested section
 * elements and key elements carry a name attribute, and a key holds its value as text.
 * Backslash-separated section paths select the current section node, creating it if needed, and
 * keys inside it are matched by name without regard to ASCII case. Document change events set
 * Changed, and with Automatic flushing a timer saves to XmlSource every three minutes while
 * changes are pending. Load and FromXml replace the whole document and fall back to an empty
 * registry when the input can't be read.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Timers;
using System.Xml;

namespace Ixbetia.WinAGL;

[DebuggerStepThrough]
public class XmlRegistry : IDisposable
{
    /// <summary>
    /// Exists only while FlushType is Automatic and Changed is set; InitFlushTmr creates it and
    /// drops it.
    /// </summary>
    private System.Timers.Timer FlushTmr;
    /// <summary>
    /// Context that was current when the timer started; null when none was current.
    /// </summary>
    private System.Threading.SynchronizationContext _FlushCtx;
    private System.Xml.XmlDocument _XmlEvents;
    private string _XmlSource;
    private XmlDocument _XmlDoc;
    private XmlNode _XmlRoot;
    private XmlNode _XmlSec;
    private FlushType _FlushType;
    /// <summary>
    /// Set by any insert, change or removal in the watched document; cleared only by a load or a
    /// successful save.
    /// </summary>
    private bool _Changed;
    private string _Section;
    private string _Key;

    /// <summary>
    /// Attribute on a section element that holds the value for an empty key name.
    /// </summary>
    private const string DEF_KEY = "Default";
    private const string XP_QUERY = "{0}[translate({1},'ABCDEFGHIJKLMNOPQRSTUVWXYZ','abcdefghijklmnopqrstuvwxyz')={2}]";

    /// <summary>
    /// Builds the XPath literal for XP_QUERY. Only ASCII letters are lowered, as translate() does.
    /// </summary>
    private static string XpLit(string s)
    {
        // For example, 'F' is 70, and 70 + 32 = 102, which is 'f'; the result must equal what
        // translate makes of the attribute.
        char[] c = s.ToCharArray();
        for (int i = 0; i < c.Length; i++)
            if (c[i] >= 'A' && c[i] <= 'Z')
                c[i] = (char)(c[i] + 32);
        string t = new(c);
        if (!t.Contains('\''))
            return "'" + t + "'";
        // XPath 1.0 literals can't escape quotes, so an apostrophe splits the literal: O'Neil
        // becomes concat('o',"'",'neil').
        return "concat('" + t.Replace("'", "',\"'\",'") + "')";
    }

    private System.Xml.XmlDocument XmlEvents
    {
        get => _XmlEvents;
        set
        {
            // Handlers are removed from the old document before the new one is hooked, so edits to
            // a replaced document no longer set Changed.
            if (_XmlEvents is not null)
            {
                _XmlEvents.NodeInserted -= XmlEvents_NodeChanged;
                _XmlEvents.NodeChanged -= XmlEvents_NodeChanged;
                _XmlEvents.NodeRemoved -= XmlEvents_NodeChanged;
            }
            _XmlEvents = value;
            if (_XmlEvents is not null)
            {
                _XmlEvents.NodeInserted += XmlEvents_NodeChanged;
                _XmlEvents.NodeChanged += XmlEvents_NodeChanged;
                _XmlEvents.NodeRemoved += XmlEvents_NodeChanged;
            }
        }
    }

    /// <summary>
    /// These counts and name lists look only at direct children of the current section, not at
    /// deeper levels.
    /// </summary>
    public int KeyCount => _XmlSec.SelectNodes("key").Count;

    public string[] GetKeys() => _XmlSec.SelectNodes("key").Cast<XmlNode>().Select(xn => xn.Attributes["name"].InnerText).ToArray();

    public int SectionCount => _XmlSec.SelectNodes("section").Count;

    public string[] GetSections() => _XmlSec.SelectNodes("section").Cast<XmlNode>().Select(xn => xn.Attributes["name"].InnerText).ToArray();

    private void XmlEvents_NodeChanged(object sender, XmlNodeChangedEventArgs e) => _Changed = true;

    public void Flush() => Save();

    public FlushType FlushType { get { return _FlushType; } set { _FlushType = value; InitFlushTmr(); } }

    /// <summary>
    /// Called after edits and when the flush type changes. It starts the timer once when Automatic
    /// and Changed both hold, and otherwise stops and drops it, so no timer remains after a
    /// successful save until the next change.
    /// </summary>
    private void InitFlushTmr()
    {
        if ((_FlushType == FlushType.Automatic) && Changed)
        {
            if (FlushTmr is not null)
                return;
            _FlushCtx = System.Threading.SynchronizationContext.Current;
            // The interval is in milliseconds: 180000 / 1000 = 180 s, three minutes. The timer
            // repeats until InitFlushTmr stops it.
            FlushTmr = new System.Timers.Timer() { Interval = 180000 };
            FlushTmr.Elapsed += FlushTmr_Elapsed;
            FlushTmr.Start();
            return;
        }
        if (FlushTmr is not null)
        {
            FlushTmr.Stop();
            FlushTmr.Elapsed -= FlushTmr_Elapsed;
        }
        FlushTmr = null;
    }

    /// <summary>
    /// System.Timers.Timer raises Elapsed on a thread-pool thread, so the save is posted to the
    /// context that started the timer when there is one.
    /// </summary>
    private void FlushTmr_Elapsed(object sender, ElapsedEventArgs e)
    {
        if (_FlushCtx is not null)
            _FlushCtx.Post(_ => Save(), null);
        else
            Save();
    }

    public void DeleteKey(string name)
    {
        // The name is matched without ASCII case; a missing key leaves the document and the timer
        // untouched.
        XmlNode xn = _XmlSec.SelectSingleNode(string.Format(XP_QUERY, "key", "@name", XpLit(name)));
        if (xn is null)
            return;
        _XmlSec.RemoveChild(xn);
        InitFlushTmr();
    }

    public void DeleteSection(string name)
    {
        XmlNode xn = _XmlSec.SelectSingleNode(string.Format(XP_QUERY, "section", "@name", XpLit(name)));
        // Removes only a section that has no child sections; a missing name gives null, which is
        // not 0, so the method returns then too.
        if (xn?.SelectNodes("section").Count != 0)
            return;
        _XmlSec.RemoveChild(xn);
        InitFlushTmr();
    }

    /// <summary>
    /// With children, the section goes together with everything under it; without, the
    /// no-subsection rule of the one-argument overload applies.
    /// </summary>
    public void DeleteSection(string name, bool children)
    {
        if (children)
        {
            XmlNode xn = _XmlSec.SelectSingleNode(string.Format(XP_QUERY, "section", "@name", XpLit(name)));
            if (xn is null)
                return;
            _XmlSec.RemoveChild(xn);
            InitFlushTmr();
        }
        else
            DeleteSection(name);
    }

    /// <summary>
    /// With an empty Key this reads the section element's whole text, not its Default attribute as
    /// GetValue(key) does; a missing key node is created first.
    /// </summary>
    public object GetValue() => GetKeyNode(_Key).InnerText;

    public object GetValue(string key, object @default = null, bool binary = false)
    {
        if (!string.IsNullOrEmpty(Strings.Trim(key)))
            return _XmlSec.SelectSingleNode(string.Format(XP_QUERY, "key", "@name", XpLit(key)))?.InnerText ?? @default;
        return _XmlSec.Attributes.GetNamedItem(DEF_KEY)?.InnerText ?? @default;
    }

    public object GetValue(string section, string key, object @default = null, bool binary = false)
    {
        // A section that differs other than by case is selected through InitSection, which adds
        // missing section nodes, so even this read can add to the document.
        if (string.Compare(_Section, Strings.Trim(section), StringComparison.OrdinalIgnoreCase) != 0)
        {
            _Section = Strings.Trim(section);
            InitSection();
        }
        if (!string.IsNullOrEmpty(Strings.Trim(key)))
            return _XmlSec.SelectSingleNode(string.Format(XP_QUERY, "key", "@name", XpLit(key)))?.InnerText ?? @default;
        return _XmlSec.Attributes.GetNamedItem(DEF_KEY)?.InnerText ?? @default;
    }

    public void SetValue(object value)
    {
        GetKeyNode(_Key, true).InnerText = Convert.ToString(value);
        InitFlushTmr();
    }

    /// <summary>
    /// With binary, the text goes into a single CDATA child (see GetKeyNode); otherwise InnerText
    /// replaces the key's children with one text node. A blank key writes the section's Default
    /// attribute instead.
    /// </summary>
    public void SetValue(string key, object value, bool binary = false)
    {
        if (!string.IsNullOrEmpty(Strings.Trim(key)))
        {
            if (binary)
                GetKeyNode(key, true).InnerText = Convert.ToString(value);
            else
                GetKeyNode(key).InnerText = Convert.ToString(value);
        }
        else if (_XmlSec is not null)
            WinGlobals.AddXmlAttribute(_XmlSec, DEF_KEY, Convert.ToString(value));
        InitFlushTmr();
    }

    public void SetValue(string section, string key, object value, bool binary = false)
    {
        if (string.Compare(_Section, Strings.Trim(section), StringComparison.OrdinalIgnoreCase) != 0)
        {
            _Section = Strings.Trim(section);
            InitSection();
        }
        if (!string.IsNullOrEmpty(Strings.Trim(key)))
        {
            if (binary)
                GetKeyNode(key, true).InnerText = Convert.ToString(value);
            else
                GetKeyNode(key).InnerText = Convert.ToString(value);
        }
        else if (_XmlSec is not null)
            WinGlobals.AddXmlAttribute(_XmlSec, DEF_KEY, Convert.ToString(value));
        InitFlushTmr();
    }

    public object Value
    {
        get => GetKeyNode(_Key).InnerText;
        set { GetKeyNode(_Key).InnerText = Convert.ToString(value); InitFlushTmr(); }
    }

    /// <summary>
    /// A case-insensitive test on the current Key name; unlike Value, it never creates the node.
    /// </summary>
    public bool KeyExist => _XmlSec.SelectSingleNode(string.Format(XP_QUERY, "key", "@name", XpLit(_Key))) is not null;

    public void CopyTo(XmlRegistry registry)
    {
        // Copies the whole tree as text, so the target shares no nodes with this one, and then
        // points the target at the same file.
        registry.FromXml(_XmlRoot.OuterXml);
        registry.XmlSource = _XmlSource;
    }

    /// <summary>
    /// The clone has manual flushing and no XmlSource until one is set.
    /// </summary>
    public XmlRegistry Clone()
    {
        XmlRegistry xr = new();
        xr.FromXml(_XmlRoot.OuterXml);
        return xr;
    }

    /// <summary>
    /// Returns the node whose InnerText callers set: the section itself for an empty key, otherwise
    /// the named key element, which is added with its name when missing. With binary, a lone CDATA
    /// child is returned instead, by reusing one, adding an empty one, or folding existing content
    /// into one; a key holding the text 'abc' ends up as one CDATA section 'abc'.
    /// </summary>
    private XmlNode GetKeyNode(string key, bool binary = false)
    {
        XmlNode xn;
        if (string.IsNullOrEmpty(key))
            xn = _XmlSec;
        else
        {
            xn = _XmlSec.SelectSingleNode(string.Format(XP_QUERY, "key", "@name", XpLit(key)));
            if (xn is null)
            {
                xn = WinGlobals.AddXmlNode(_XmlSec, "key");
                WinGlobals.AddXmlAttribute(xn, "name", key);
            }
        }
        if (binary)
        {
            if (xn.ChildNodes.Count == 0)
                xn = xn.AppendChild(_XmlDoc.CreateCDataSection(string.Empty));
            else if ((xn.ChildNodes.Count == 1) && (xn.ChildNodes[0].NodeType == XmlNodeType.CDATA))
                xn = xn.ChildNodes[0];
            else
            {
                string rv = xn.InnerText;
                while (xn.ChildNodes.Count > 0)
                    xn.RemoveChild(xn.ChildNodes[0]);
                xn = xn.AppendChild(_XmlDoc.CreateCDataSection(rv));
            }
        }
        InitFlushTmr();
        return xn;
    }

    /// <summary>
    /// Resolves _Section from the root each time, split on backslashes. For 'App\UI\Colors', if App
    /// is absent, the full chain App, UI, Colors is built under the root; if App exists, each
    /// deeper segment is found case-insensitively or added. An empty section selects the root.
    /// </summary>
    private void InitSection()
    {
        if (!string.IsNullOrEmpty(_Section))
        {
            string[] secs = _Section.Split('\\');
            XmlNode xn = _XmlRoot.SelectSingleNode(string.Format(XP_QUERY, "section", "@name", XpLit(secs[0])));
            if (xn is null)
            {
                xn = _XmlRoot;
                for (int i = 0; i < secs.Length; i++)
                {
                    xn = WinGlobals.AddXmlNode(xn, "section");
                    WinGlobals.AddXmlAttribute(xn, "name", secs[i]);
                }
            }
            else
            {
                for (int i = 1; i < secs.Length; i++)
                {
                    XmlNode xs = xn.SelectSingleNode(string.Format(XP_QUERY, "section", "@name", XpLit(secs[i])));
                    if (xs is null)
                    {
                        xs = WinGlobals.AddXmlNode(xn, "section");
                        WinGlobals.AddXmlAttribute(xs, "name", secs[i]);
                        xn = xs;
                    }
                    else
                        xn = xs;
                }
            }
            _XmlSec = xn;
        }
        else
            _XmlSec = _XmlRoot;
        InitFlushTmr();
    }

    /// <summary>
    /// Starts a fresh document and clears Section and Key; text that fails to parse or has no
    /// registry root element is replaced by an empty registry.
    /// </summary>
    public void FromXml(string xmlData)
    {
        _XmlDoc = new XmlDocument();
        _Section = string.Empty;
        _Key = string.Empty;
        _XmlRoot = null;
        try
        {
            _XmlDoc.LoadXml(xmlData);
            _XmlRoot = _XmlDoc.SelectSingleNode("registry");
        }
        catch { _XmlRoot = null; }
        if (_XmlRoot is null)
        {
            _XmlDoc.LoadXml("<registry/>");
            _XmlRoot = _XmlDoc.ChildNodes[0];
        }
        // Events are hooked only after loading and Changed is then reset, so the load itself never
        // counts as a change.
        XmlEvents = _XmlDoc;
        _XmlSec = _XmlRoot;
        Changed = false;
        InitFlushTmr();
    }

    /// <summary>
    /// Does nothing when unchanged. Changed is cleared only after the file write succeeds, so a
    /// failed write keeps the timer, which tries again on its next tick.
    /// </summary>
    public bool Save()
    {
        if (!Changed)
            return false;
        if (!Save(_XmlSource))
            return true;
        Changed = false;
        InitFlushTmr();
        return true;
    }

    /// <summary>
    /// Writes to any path without touching Changed or XmlSource; every error becomes false.
    /// </summary>
    public bool Save(string xmlSource)
    {
        try { _XmlDoc.Save(xmlSource); return true; }
        catch { return false; }
    }

    public void Load() => Load(_XmlSource);

    /// <summary>
    /// Works like FromXml but reads from xmlSource, which is kept as XmlSource even when loading
    /// fails, so a later Save writes there.
    /// </summary>
    public void Load(string xmlSource)
    {
        _XmlDoc = new XmlDocument();
        _XmlSource = xmlSource;
        _Section = string.Empty;
        _Key = string.Empty;
        _XmlRoot = null;
        try
        {
            _XmlDoc.Load(xmlSource);
            _XmlRoot = _XmlDoc.SelectSingleNode("registry");
        }
        catch { _XmlRoot = null; }
        if (_XmlRoot is null)
        {
            _XmlDoc.LoadXml("<registry/>");
            _XmlRoot = _XmlDoc.ChildNodes[0];
        }
        XmlEvents = _XmlDoc;
        _XmlSec = _XmlRoot;
        Changed = false;
        InitFlushTmr();
    }

    public bool Changed { get => _Changed; protected internal set => _Changed = value; }

    /// <summary>
    /// Compared without case after trimming; a real change selects or builds the section through
    /// InitSection.
    /// </summary>
    public string Section
    {
        get => _Section;
        set
        {
            if (string.Compare(_Section, Strings.Trim(value), StringComparison.OrdinalIgnoreCase) == 0)
                return;
            _Section = Strings.Trim(value);
            InitSection();
        }
    }

    public string Key { get => _Key; set => _Key = Strings.Trim(value); }

    public string XmlSource { get => _XmlSource; set => _XmlSource = value; }

    public string ToXml() => _XmlRoot.OuterXml;

    public void Dispose()
    {
        Save();
        // A failed save keeps Changed set, so the timer is released here rather than in Save.
        FlushTmr?.Dispose();
        FlushTmr = null;
        GC.SuppressFinalize(this);
    }

    private XmlRegistry()
    {
    }

    /// <summary>
    /// Starts from an empty registry element with no XmlSource; no timer starts until an edit calls
    /// InitFlushTmr.
    /// </summary>
    public XmlRegistry(FlushType flushType = FlushType.Manual) : this()
    {
        _XmlDoc = new XmlDocument();
        _XmlDoc.LoadXml("<registry/>");
        XmlEvents = _XmlDoc;
        _XmlRoot = _XmlDoc.ChildNodes[0];
        _XmlSec = _XmlRoot;
        _FlushType = flushType;
        Changed = false;
    }

    /// <summary>
    /// Load runs while _FlushType still has its default. Load leaves Changed false, so no timer is
    /// due yet, and the first later edit starts one if flushing is Automatic.
    /// </summary>
    public XmlRegistry(string xmlSource, FlushType flushType = FlushType.Manual) : this()
    {
        Load(xmlSource);
        _FlushType = flushType;
    }
}
