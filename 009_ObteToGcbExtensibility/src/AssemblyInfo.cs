using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("ObteTo.Gcb.Extensibility.Tests")]
