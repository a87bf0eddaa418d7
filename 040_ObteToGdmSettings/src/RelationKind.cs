/*
 * Relative positions (first, last, next, previous, child); None is zero.
 */
namespace ObteTo.Gdm.Settings
{
	internal enum RelationKind
	{
		None = 0,
		First,
		Last,
		Next,
		Previous,
		Child
	}
}
