namespace ObteTo.Gdm.Base
{
  /// <summary>
  /// Marks an entity type that read-only entity lists (ReadOnlyEntities) can hold; T is the
  /// entity type itself.
  /// </summary>
  [System.Runtime.InteropServices.ComVisible(false)]
  public interface IReadOnlyEntity<out T>
  {
  }
}
