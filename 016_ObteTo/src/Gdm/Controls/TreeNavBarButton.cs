/*
 * Names the nine TreeNavBar buttons; values run from 1 to 9, with no zero member.
 */
namespace ObteTo.Gdm.Controls
{
	public enum TreeNavBarButton
	{
		Back = 1,
		Forward = 2,
		History = 3,
		Find = 4,
		Clear = 5,
		FindPrevious = 6,
		FindNext = 7,
		LevelUp = 8,
		LevelIn = 9,
    }
}
