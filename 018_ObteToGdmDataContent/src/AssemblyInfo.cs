using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("ObteTo.Gdm.DataContent.Tests")]
