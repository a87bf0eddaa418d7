using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("ObteTo.Gdm.Transforms.Tests")]
