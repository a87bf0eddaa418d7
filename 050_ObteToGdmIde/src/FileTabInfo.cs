/*
 * Describes an editor tab for a file or a server transform, with the tab's kind chosen from a file
 * name's extension: plain text, Xml under a schema kind, or a script in one of two languages. The
 * path factory picks the matching constructor and then stores the full path in Filename. The tab
 * name gets only the file-name part. The Transform factory reuses that lookup on the transform's
 * file name, and GetImageKey maps kind, schema and language back to an image key string.
 */
using System.IO;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Data;
using ObteTo.Gdm.Extensibility;

namespace ObteTo.Gdm.Ide;

internal class FileTabInfo : IdeTabInfo
{
	/// <summary>
	/// Members start at 1, so the default value 0 names no kind; every constructor chain sets one
	/// explicitly.
	/// </summary>
	public enum FileKind
	{
		Text = 1,
		Xml = 2,
		Script = 3
	}

	private readonly FileKind _Kind;

	/// <summary>
	/// Set only by the schema constructors; like _Language for scripts, it otherwise keeps its
	/// default value.
	/// </summary>
	private readonly SchemaResolverKind _Schema;

	private readonly ScriptLanguage _Language;

	/// <summary>
	/// Full path, unlike the tab name, which holds only the file-name part; NewCSharpScript and
	/// NewVBScript leave it null.
	/// </summary>
	private string _Filename;

	private Transform _Transform;

	public string Filename
	{
		get
		{
			return _Filename;
		}
		set
		{
			_Filename = value;
		}
	}

	public bool HasTransform => _Transform != null;

	public Transform Transform
	{
		get
		{
			return _Transform;
		}
		protected internal set
		{
			_Transform = value;
		}
	}

	public SchemaResolverKind Schema => _Schema;

	public ScriptLanguage Language => _Language;

	public FileKind Kind => _Kind;

	public static string DefaultName => "Untitled";

	/// <summary>
	/// Checks Kind first, then Schema for Xml or Language for Script: an Xml tab with schema Xsl
	/// gives "2123", and a script in any other language falls back to "500".
	/// </summary>
	public static string GetImageKey(FileTabInfo info)
	{
		FileKind kind = info.Kind;
		if (kind != FileKind.Text)
		{
			if (kind != FileKind.Xml)
			{
				if (kind != FileKind.Script)
				{
					return "500";
				}
				return info.Language switch
				{
					ScriptLanguage.VisualBasic => "1543", 
					ScriptLanguage.CSharp => "1544", 
					_ => "500", 
				};
			}
			return info.Schema switch
			{
				SchemaResolverKind.Xsd => "2122", 
				SchemaResolverKind.Xsl => "2123", 
				SchemaResolverKind.Html => "2120", 
				_ => "2121", 
			};
		}
		return "2131";
	}

	/// <summary>
	/// A tab for a server transform (IdeManager's edit transform): the transform's file name
	/// chooses the kind and schema as for a file; a transform without a known extension opens as
	/// Xml. Null for no transform.
	/// </summary>
	public static FileTabInfo GetFileTabInfo(Transform transform)
	{
		if (transform == null)
		{
			return null;
		}
		// A null Filename is looked up as an empty string, whose empty extension matches no case
		// and yields null.
		FileTabInfo byName = GetFileTabInfo(transform.Filename ?? string.Empty);
		// Xml names keep their schema, Text and Script names pass on only their kind, and unknown
		// names default to Xml with the Xml schema; e.g. "report.xsl" gives Xml/Xsl and
		// "notes.txt" gives Text.
		FileTabInfo info = byName == null ? new FileTabInfo(transform, SchemaResolverKind.Xml)
			: byName.Kind == FileKind.Xml ? new FileTabInfo(transform, byName.Schema)
			: new FileTabInfo(transform, byName.Kind, IdeTabOption.None);
		// Copies the transform's own file name, which may still be null even though the lookup
		// used an empty string.
		info.Filename = transform.Filename;
		return info;
	}

	public static FileTabInfo GetFileTabInfo(string filename)
	{
		// The extension is lowercased, so "Data.XML" opens as Xml; "dir/a.xsd" becomes tab "a.xsd"
		// with Filename "dir/a.xsd".
		switch (Strings.LCase(Path.GetExtension(filename)))
		{
		case ".xml":
		{
			FileTabInfo fileTabInfo4 = new FileTabInfo(Path.GetFileName(filename), SchemaResolverKind.Xml);
			fileTabInfo4.Filename = filename;
			return fileTabInfo4;
		}
		case ".xslt":
		case ".xsl":
		{
			FileTabInfo fileTabInfo3 = new FileTabInfo(Path.GetFileName(filename), SchemaResolverKind.Xsl);
			fileTabInfo3.Filename = filename;
			return fileTabInfo3;
		}
		case ".html":
		case ".htm":
		{
			FileTabInfo fileTabInfo2 = new FileTabInfo(Path.GetFileName(filename), SchemaResolverKind.Html);
			fileTabInfo2.Filename = filename;
			return fileTabInfo2;
		}
		case ".csv":
		case ".txt":
		{
			FileTabInfo fileTabInfo = new FileTabInfo(Path.GetFileName(filename), FileKind.Text);
			fileTabInfo.Filename = filename;
			return fileTabInfo;
		}
		case ".xsd":
		{
			FileTabInfo fileTabInfo5 = new FileTabInfo(Path.GetFileName(filename), SchemaResolverKind.Xsd);
			fileTabInfo5.Filename = filename;
			return fileTabInfo5;
		}
		case ".gdmcs":
		{
			FileTabInfo fileTabInfo6 = new FileTabInfo(Path.GetFileName(filename), ScriptLanguage.CSharp);
			fileTabInfo6.Filename = filename;
			return fileTabInfo6;
		}
		case ".gdmvb":
		{
			FileTabInfo fileTabInfo7 = new FileTabInfo(Path.GetFileName(filename), ScriptLanguage.VisualBasic);
			fileTabInfo7.Filename = filename;
			return fileTabInfo7;
		}
		// Callers must handle null here; the Transform overload treats it as Xml.
		default:
			return null;
		}
	}

	public static FileTabInfo NewCSharpScript()
	{
		return new FileTabInfo(MyApp.IdeWindows.GetNextTabName("CSharpScript.gdmcs"), ScriptLanguage.CSharp);
	}

	public static FileTabInfo NewVBScript()
	{
		return new FileTabInfo(MyApp.IdeWindows.GetNextTabName("VBScript.gdmvb"), ScriptLanguage.VisualBasic);
	}

	public FileTabInfo()
		: this(FileKind.Text)
	{
	}

	/// <summary>
	/// The chained constructor already sets Kind to Text; this replaces it with the requested kind.
	/// </summary>
	public FileTabInfo(FileKind kind)
		: this(DefaultName)
	{
		_Kind = kind;
	}

	public FileTabInfo(string name)
		: this(name, IdeTabOption.None)
	{
	}

	public FileTabInfo(string name, FileKind kind)
		: this(name, kind, IdeTabOption.None)
	{
	}

	public FileTabInfo(string name, IdeTabOption options)
		: this(name, FileKind.Text, options)
	{
	}

	public FileTabInfo(string name, FileKind kind, IdeTabOption options)
		: base(name, options)
	{
		_Kind = kind;
	}

	public FileTabInfo(string name, SchemaResolverKind schema)
		: this(name, schema, IdeTabOption.None)
	{
	}

	public FileTabInfo(string name, SchemaResolverKind schema, IdeTabOption options)
		: base(name, options)
	{
		_Kind = FileKind.Xml;
		_Schema = schema;
	}

	public FileTabInfo(string name, ScriptLanguage language)
		: this(name, language, IdeTabOption.None)
	{
	}

	public FileTabInfo(string name, ScriptLanguage language, IdeTabOption options)
		: base(name, options)
	{
		_Kind = FileKind.Script;
		_Language = language;
	}

	public FileTabInfo(Transform transform)
		: this(transform, FileKind.Xml, IdeTabOption.None)
	{
	}

	public FileTabInfo(Transform transform, FileKind kind)
		: this(transform, kind, IdeTabOption.None)
	{
	}

	public FileTabInfo(Transform transform, IdeTabOption options)
		: this(transform, FileKind.Xml, options)
	{
	}

	public FileTabInfo(Transform transform, SchemaResolverKind schema)
		: this(transform, schema, IdeTabOption.None)
	{
	}

	public FileTabInfo(Transform transform, SchemaResolverKind schema, IdeTabOption options)
		: this(transform, FileKind.Xml, options)
	{
		_Schema = schema;
	}

	/// <summary>
	/// Every transform constructor ends here; the tab name comes from transform.Name, so a null
	/// transform throws before the base runs.
	/// </summary>
	public FileTabInfo(Transform transform, FileKind kind, IdeTabOption options)
		: base(transform.Name, options)
	{
		_Kind = kind;
		_Transform = transform;
	}
}
