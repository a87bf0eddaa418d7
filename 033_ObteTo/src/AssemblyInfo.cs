using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("ObteTo.Gdm.Vba.Tests")]
