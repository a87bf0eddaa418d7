using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("ObteTo.Gdm.ExcelAddIn.Tests")]
[assembly: InternalsVisibleTo("ObteTo.Gcb.ExcelAddIn.Tests")]
