using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("ObteTo.Gcb.ExcelAddIn.Tests")]
