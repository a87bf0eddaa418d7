using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("ObteTo.Gdm.Types.Tests")]
