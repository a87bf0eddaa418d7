using System.Runtime.CompilerServices;

// The dialogs' tests read and write server lists through the part's own internal classes.
[assembly: InternalsVisibleTo("ObteTo.Gdm.Dialogs.Tests")]
