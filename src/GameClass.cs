using UnityEngine;

/// <summary>
/// The game's shared state: the board, scores, the tutorial counters and the timings and spacing
/// that the board scripts read.
/// </summary>
public class GameClass
{
	/// <summary>
	/// The board cells, indexed [shu, heng] (row, column).
	/// </summary>
	public static GameObject[,] Game_Class_GameMainTitle = new GameObject[5, 5];
	public static int Game_Class_GameScore = 0;
	public static int Game_Class_GameTopScore = 0;
	/// <summary>
	/// Tutorial step: the tutorial piece being handed out, 4 once the tutorial UI is closed.
	/// </summary>
	public static int Game_Class_HelpIndex = 0;
	public static bool Game_Class_HelpMoShi = false;
	/// <summary>
	/// Rotations done in the tutorial's third step.
	/// </summary>
	public static int Game_Class_Tipmount = 0;
	/// <summary>
	/// Empty cells that have an empty neighbour, counted at the end of each turn.
	/// </summary>
	public static int Game_Class_KBaiMount = 0;
	/// <summary>
	/// Pieces linked to the placed piece in the current search.
	/// </summary>
	public static int Game_Class_findMount = 0;
	public static int Game_Class_LinkTimeMount = 0;
	/// <summary>
	/// True while the next piece may be dragged; false from a drop to the end of the turn.
	/// </summary>
	public static bool Game_Class_StartNext = true;
	public static bool Game_Class_StopTwoXiaoChu = false;
	/// <summary>
	/// Sound on or off.
	/// </summary>
	public static bool Game_Class_VoiceKG = true;
	/// <summary>
	/// The screenshot shown on the result panel.
	/// </summary>
	public static Sprite Game_Class_JieTu;
	/// <summary>
	/// Time of one fly-in along a whole path, shared out between its steps; each step must stay
	/// above 0.02 s.
	/// </summary>
	public static float Game_Class_PeasMoveTime = 0.5f;
	/// <summary>
	/// Pause of each merge step.
	/// </summary>
	public static float Game_Class_HeChengTime = 0.2f;
	/// <summary>
	/// Column spacing; odd rows shift by half of it (0.67).
	/// </summary>
	public static float Game_Class_X_lenght = 1.34f;
	/// <summary>
	/// Row spacing: 1.34 * sin 60°, so that the six neighbours of a cell are equally far apart.
	/// </summary>
	public static float Game_Class_Y_lenght = 1.16f;

	/// <summary>
	/// The level of a new tile: 0, 1 or 2.
	/// </summary>
	public static int Game_Class_PointShunXinGueiZi ()
	{
		return Random.Range (0, 3);
	}
}
