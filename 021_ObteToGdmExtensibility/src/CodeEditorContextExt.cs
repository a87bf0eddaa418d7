/*
 * Builds code-editor contexts for a script language. One is a shared default filled with
 * functions, snippets, quick items, URI prefixes and property variables. The other is built lazily
 * from the fields of a type in a rules assembly loaded from the bin folder.
 */
using System;  
using System.Linq;  
using System.Reflection;
using System.IO;
using ActiproSoftware.SyntaxEditor;
using ObteTo.DataLibrary;

namespace ObteTo.Gdm.Extensibility
{
  public class CodeEditorContextExt : CodeEditorContext
  {
	private static readonly CodeEditorContextExt _Default;
	private static CodeEditorContextExt _JavaRules;
	
	public static CodeEditorContextExt JavaRules
	{
	  get
	  {
		// The first access caches the instance, and every later access reuses it. If the assembly
		// was missing or failed to load, the context keeps no rule variables for the rest of the
		// process.
		if (_JavaRules != null)
		{
		  return _JavaRules;
		}
		// This is assigned before the load attempt, so an exception swallowed below still leaves a
		// context, possibly partly filled, to return.
		_JavaRules = new CodeEditorContextExt();
		try
		{
		  String JavaPath = Path.Combine(GdmGlobals.BinFolder, "ObteTo.Gdm.JavaRef.dll");
		  if (File.Exists(JavaPath))
		  {
		    // Reflection-only loading lets field names and types be read without running code from
		    // the assembly.
		    Assembly s_JavaRules = Assembly.ReflectionOnlyLoadFrom(JavaPath);
		    _JavaRules.AddAssembly("JavaRules", s_JavaRules);
		    Type t_JavaRules = s_JavaRules.GetType("com.lorvidex.rules.RuleVariables");
		    if (t_JavaRules != null)
		    {
		      FieldInfo[] fields = t_JavaRules.GetFields();
		      // Each public field becomes a variable named after the field, typed by its full type
		      // name and tied to the assembly key added above.
		      foreach (FieldInfo @field in fields)
		      {
			    _JavaRules.AddVariable(@field.Name, @field.FieldType.FullName, "JavaRules");
		      }
	        }
		  }
		}
		catch {}
		return _JavaRules;
	  }
	}

	public override void InitializeFunctions()
	{
	  // Entries whose names are null or whitespace are skipped. The tooltip joins name and
	  // parameters, then name and example, then the description.
	  foreach (ReadOnlyFunctionInfo info in FunctionInfo.Functions.Where(info => !String.IsNullOrWhiteSpace(info.Name)))
	  {
		AddFunction(info.Name, new IntelliPromptMemberListItem(info.Name, 15, $"<b>Function {info.Name}{info.Parameters}</b><br/>Example: {info.Name}{info.Example}<br/>{info.Description}"));
	  }
	}

	public override void InitializeAutoReplace()
	{
	   AddAutoReplace("SET RANGE", "set range", "SET RANGE \"range://\";");
	   AddAutoReplace("SET MISSING", "set missing", "SET MISSING \"NaN\";");
	}
    
	public override void InitializeQuickSets()
	{
	  QuickSets.Add(new IntelliPromptMemberListItem("RANGE", 64, "Insert range uri"));
	  QuickSets.Add(new IntelliPromptMemberListItem("MISSING", 3, "Insert missing value"));
	}

	public override void InitializeQuickUris()
	{
	  QuickUris.Add(new IntelliPromptMemberListItem("model://", 63, "Insert model uri"));
	  QuickUris.Add(new IntelliPromptMemberListItem("group://", 63, "Insert group uri"));
	  QuickUris.Add(new IntelliPromptMemberListItem("template://", 63, "Insert template uri"));
	  QuickUris.Add(new IntelliPromptMemberListItem("range://", 63, "Insert range uri"));
	  QuickUris.Add(new IntelliPromptMemberListItem("modeltype://", 63, "Insert model type uri"));
	  QuickUris.Add(new IntelliPromptMemberListItem("grouptype://", 63, "Insert group type uri"));
	}

	public override void InitializeVariables()
	{
	  // All four names are registered with the same type.
	  AddVariable("PROPERTIES", typeof(com.fenvomex.PROPERTIES));
	  AddVariable("MODELPROPERTIES", typeof(com.fenvomex.PROPERTIES));
	  AddVariable("PROFILEPROPERTIES", typeof(com.fenvomex.PROPERTIES));
	  AddVariable("VERSIONPROPERTIES", typeof(com.fenvomex.PROPERTIES));
	}

	public static CodeEditorContextExt Default
	{
	  get
	  {
	    return CodeEditorContextExt._Default;
	  }
	}
	/// <summary>
	/// The runtime runs this once, before the first use of Default or JavaRules.
	/// </summary>
	static CodeEditorContextExt()
	{
      _Default = new CodeEditorContextExt();
	  _Default.InitializeAutoReplace();
	  _Default.InitializeQuickSets();
	  _Default.InitializeQuickUris();
	  _Default.InitializeFunctions();
	  _Default.InitializeVariables();
	}
  }
}
