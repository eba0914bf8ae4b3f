/// <summary>
/// The board layout: 0 is a playable cell, 1 a locked, hidden one. Rows of 3-4-5-4-3 cells make a
/// hexagon of 19 cells on the offset rows.
/// </summary>
public class GameLevel
{
	public static int mount = 0;

	public static int[,] GameMainTitleLevelBoth = new int[5, 5] {
		{ 1, 0, 0, 0, 1 },
		{ 0, 0, 0, 0, 1 },
		{ 0, 0, 0, 0, 0 },
		{ 0, 0, 0, 0, 1 },
		{ 1, 0, 0, 0, 1 },
	};
}
