using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("ObteTo.Gdm.QualityManager.Tests")]
