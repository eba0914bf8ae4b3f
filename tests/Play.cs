using System.Linq;
using UnityEngine;
using Xunit;

// The tests share the engine's and the game's static state: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game through the host as a player would, optionally on a saved board.</summary>
static class Play
{
    /// <summary>A fresh start on the first scene, in-memory settings, fresh game state.</summary>
    public static void Start(string prefsFile = null)
    {
        GameClass.Game_Class_HelpMoShi = false;
        GameClass.Game_Class_HelpIndex = 0;
        GameClass.Game_Class_Tipmount = 0;
        GameClass.Game_Class_StartNext = true;
        GameClass.Game_Class_StopTwoXiaoChu = false;
        GameClass.Game_Class_GameScore = 0;
        Application.systemLanguage = SystemLanguage.English;
        Random.InitState(7);
        Host.Start(prefsFile);
    }

    public static string Do(string command) { return Host.Execute(command); }

    /// <summary>
    /// The menu, then "peas" on a saved board (rows of '#' locked, '.' empty, digit level) with the
    /// given saved piece; no rows means the first run with its tutorial. Returns the screen printed on entering.
    /// </summary>
    public static string Board(string[] rows = null, params int[] piece)
    {
        Start();
        Do("wait 1.1");
        if (rows != null)
        {
            PlayerPrefs.SetInt("3HelpMoShi", 1);
            PlayerPrefs.SetInt("BaoCunJiLu", 1);
            for (int r = 0; r < 5; r++)
                for (int c = 0; c < 5; c++)
                    PlayerPrefs.SetInt("DatePeas" + r + c, char.IsDigit(rows[r][c]) ? rows[r][c] - '0' : -1);
            PlayerPrefs.SetInt("DatePeasMoveTotal", piece.Length);
            for (int i = 0; i < piece.Length; i++) PlayerPrefs.SetInt("DatePeasMove" + i, piece[i]);
        }
        string screen = Do("call LoadUI.EnterGame");
        Do("wait 0.1");
        return screen;
    }

    public static PeasTitle Cell(int r, int c) { return GameClass.Game_Class_GameMainTitle[r, c].GetComponent<PeasTitle>(); }

    /// <summary>The board as Board takes it.</summary>
    public static string Row(int r)
    {
        return new string(Enumerable.Range(0, 5).Select(c => Cell(r, c).Suo ? '#' : Cell(r, c).Peas_Title_BoxType < 0 ? '.' : (char)('0' + Cell(r, c).Peas_Title_BoxType)).ToArray());
    }

    /// <summary>Drags the piece so that its first tile lands on the cell (a two-tile piece unturned: the second one cell to the right).</summary>
    public static string Drop(int r, int c, bool twoTiles = false)
    {
        var p = Cell(r, c).transform.position;
        float x = p.x + (twoTiles ? 0.67f : 0);
        return Do(string.Format(System.Globalization.CultureInfo.InvariantCulture, "drag 0 -4.5 {0} {1}", x, p.y - 2.1f));
    }

    public static T Find<T>() where T : Object { return Object.FindObjectOfType<T>(); }
    public static GameObject Named(string name) { return GameObject.Find(name); }
}
