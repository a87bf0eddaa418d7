using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("ObteTo.Gdm.ExcelAddIn.Tests")]
