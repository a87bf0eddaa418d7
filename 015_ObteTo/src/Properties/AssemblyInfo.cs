using System.Runtime.CompilerServices;

// The dialogs' tests drive the pickers' own logic without showing them modally.
[assembly: InternalsVisibleTo("ObteTo.Gdm.Dialogs.Tests")]
