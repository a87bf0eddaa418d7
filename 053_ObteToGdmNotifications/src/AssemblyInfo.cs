using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("ObteTo.Gdm.Notifications.Tests")]
