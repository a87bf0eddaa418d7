using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("ObteTo.Gdm.Intelligence.Tests")]
