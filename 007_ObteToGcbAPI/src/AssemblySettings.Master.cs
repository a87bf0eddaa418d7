#region Namespaces

using System.Reflection;
using System.Runtime.InteropServices;

#endregion Namespaces

[assembly: AssemblyVersion("6.4.0.0")]
[assembly: AssemblyFileVersion("6.4.0.0")]

// COM attributes
[assembly: ComVisible(false)]
