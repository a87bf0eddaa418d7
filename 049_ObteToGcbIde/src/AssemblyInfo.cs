using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("ObteTo.Gcb.Ide.Tests")]
