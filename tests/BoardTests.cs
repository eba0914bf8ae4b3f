/*
 * xUnit tests that play the board through the Play helper. Each test lays out five row strings and
 * the offered piece's tile values, then sends drops, taps and waits. It reads the rows back with
 * Play.Row and Play.Cell and checks the PlayerPrefs keys, flags and texts it expects. In the row
 * strings '#' is one of the six cells the empty layout marks off, '.' is an empty cell and a digit
 * is a tile's value. The waits give timed steps room to finish before an assert reads the result.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The board: start, pieces, input, merges, score, end of turn.</summary>
public class BoardTests
{
    /// <summary>
    /// Six '#' cells out of 25 leave 19, the count the first test expects of cells that are not Suo
    /// and whose renderer is shown.
    /// </summary>
    static readonly string[] Empty = { "#...#", "....#", ".....", "....#", "#...#" };

    static MousnPostionChoicePeople Mouse { get { return Play.Find<MousnPostionChoicePeople>(); } }
    static int[] Piece { get { return Mouse.WillMoveGame.GetComponentsInChildren<PeasTitle>().Select(t => t.Peas_Title_BoxType).ToArray(); } }

    [Fact]
    public void FirstRunStartsTheTutorialOnAnEmptyHexagon()
    {
        string screen = Play.Board();
        // In the printed board, row 2's cells sit 1.34 apart around x 0 at y 1.00;
        // AssertCornerSitsOnTheGrid checks the same 1.34 step, to two decimals.
        Assert.Contains("row 2:  . @(-2.68,1.00)  . @(-1.34,1.00)  . @(0.00,1.00)  . @(1.34,1.00)  . @(2.68,1.00)", screen);
        Assert.True(GameClass.Game_Class_HelpMoShi);
        Assert.Equal(1, PlayerPrefs.GetInt("3HelpMoShi"));
        Assert.Equal(Empty, Enumerable.Range(0, 5).Select(Play.Row).ToArray());
        // Index i runs over all 25 cells, with i / 5 giving the row and i % 5 the column, so i = 7
        // is row 1, column 2.
        Assert.Equal(19, Enumerable.Range(0, 25).Count(i => !Play.Cell(i / 5, i % 5).Suo && Play.Cell(i / 5, i % 5).GetComponent<SpriteRenderer>().enabled));
        Assert.Equal(new[] { 0 }, Piece);
        Assert.Equal(1, PlayerPrefs.GetInt("DatePeasMoveTotal"));
        AssertCornerSitsOnTheGrid();
    }

    /// <summary>The locked cell at row 0, column 0 sits one step left of its neighbour.</summary>
    static void AssertCornerSitsOnTheGrid()
    {
        Assert.Equal(Play.Cell(0, 1).transform.position.x - 1.34f, Play.Cell(0, 0).transform.position.x, 2);
        Assert.Equal(Play.Cell(0, 1).transform.position.y, Play.Cell(0, 0).transform.position.y, 2);
    }

    [Fact]
    public void ASavedBoardAndPieceComeBackAndACleanedSaveStartsFresh()
    {
        string screen = Play.Board(new[] { "#0..#", "...1#", "..2..", "....#", "#..3#" }, 4, 5);
        Assert.Contains("row 2:  . @(-2.68,1.00)  . @(-1.34,1.00)  2 @(0.00,1.00)", screen);
        Assert.Equal("#0..#", Play.Row(0));
        Assert.Equal("#..3#", Play.Row(4));
        Assert.Equal(new[] { 4, 5 }, Piece);
        Assert.True(Mouse.RotationGa.activeSelf);
        AssertCornerSitsOnTheGrid();
        // With BaoCunJiLu at 0, the reloaded scene lays out the empty board instead of the saved
        // one, and the key reads 1 again afterwards.
        PlayerPrefs.SetInt("BaoCunJiLu", 0);
        Play.Do("scene peas");
        Assert.Equal(Empty, Enumerable.Range(0, 5).Select(Play.Row).ToArray());
        Assert.Equal(1, PlayerPrefs.GetInt("BaoCunJiLu"));
    }

    [Fact]
    public void TheBoardAndPieceSurviveARestart()
    {
        string file = Path.GetTempFileName();
        File.Delete(file);
        Play.Start(file);
        Play.Do("wait 1.1");
        Play.Do("call LoadUI.EnterGame");
        Play.Do("wait 0.1");
        Play.Drop(2, 2);
        Play.Do("wait 0.5");
        // PlayerPrefs keeps the settings in memory until Save writes them to the file, so this
        // call must come before the second start for the dropped tile and the next piece to come
        // back.
        PlayerPrefs.Save();
        Play.Start(file);
        Play.Do("wait 1.1");
        Play.Do("call LoadUI.EnterGame");
        Play.Do("wait 0.1");
        Assert.False(GameClass.Game_Class_HelpMoShi);
        Assert.Equal("..0..", Play.Row(2));
        Assert.Equal(new[] { 0, 1 }, Piece);
        File.Delete(file);
    }

    [Fact]
    public void TutorialHandsOutItsThreePiecesThenRandomDistinctOnes()
    {
        Play.Board();
        Play.Drop(2, 2);
        Assert.Equal(new[] { 0, 1 }, Piece);
        Play.Drop(4, 1, true);
        Assert.Equal(new[] { 0, 1 }, Piece);
        Play.Drop(0, 1, true);
        Play.Do("wait 1");
        Assert.False(GameClass.Game_Class_HelpMoShi);
        for (int i = 0; i < 30; i++)
        {
            Mouse.BuiltOne(2);
            var tiles = Piece;
            Assert.Equal(tiles.Length == 2, Mouse.RotationGa.activeSelf);
            Assert.Equal(tiles.Length, PlayerPrefs.GetInt("DatePeasMoveTotal"));
            Assert.Equal(tiles.Length, tiles.Distinct().Count());
            Assert.All(tiles, t => Assert.InRange(t, 0, 6));
        }
    }

    [Fact]
    public void ATapInTheSpawnAreaTurnsATwoTilePieceBy60Degrees()
    {
        Play.Board(Empty, 1, 2);
        Play.Do("tap 0 -4.5");
        Play.Do("wait 0.3");
        Assert.Equal(60f, Mouse.WillMoveGame.transform.rotation.eulerAngles.z, 2);
        var tiles = Mouse.WillMoveGame.GetComponentsInChildren<PeasTitle>();
        // At 60 degrees the 1.34 step between the pair's tiles becomes 1.34 × cos 60 = 0.67 across
        // and 1.34 × sin 60 ≈ 1.16 up.
        Assert.Equal(0.67f, tiles[1].transform.position.x - tiles[0].transform.position.x, 2);
        Assert.Equal(1.16f, tiles[1].transform.position.y - tiles[0].transform.position.y, 2);
        Play.Do("tap 3 -4.5");
        Play.Do("wait 0.3");
        Assert.Equal(60f, Mouse.WillMoveGame.transform.rotation.eulerAngles.z, 2);
    }

    [Fact]
    public void ADropOnEmptyCellsPlacesThePieceAndADropOnALockedOrFullCellSlidesBack()
    {
        Play.Board(new[] { "#...#", "....#", "..5..", "....#", "#...#" }, 1, 2);
        // As the later drop at row 1 shows, the pair's second tile lands one column right of the
        // first, here on row 0's '#' at column 4, so nothing is placed.
        Play.Drop(0, 3, true);
        Assert.Equal("#...#", Play.Row(0));
        Play.Drop(2, 1, true);
        Play.Do("wait 0.5");
        Assert.Equal("..5..", Play.Row(2));
        Assert.Equal(0f, Mouse.WillMoveGame.transform.localPosition.y, 2);
        Play.Drop(1, 1, true);
        Assert.Equal(".12.#", Play.Row(1));
        Assert.Equal(1, PlayerPrefs.GetInt("DatePeas11"));
        Assert.Equal(2, PlayerPrefs.GetInt("DatePeas12"));
        Assert.True(GameClass.Game_Class_StartNext);
    }

    [Fact]
    public void TwoLinkedPiecesOfTheLevelFlyInRaiseItAndScore()
    {
        Play.Board(new[] { "#...#", "....#", ".1.1.", "....#", "#...#" }, 1);
        PlayerPrefs.SetInt("CurentScore", 0);
        // The 1 dropped between the two 1s leaves a single 2 at once, but the score stays 0 until
        // the wait lets the timed steps run; it then reads 8, and GameScore shows the same 8.
        Play.Drop(2, 2);
        Assert.Equal("..2..", Play.Row(2));
        Assert.Equal(0, PlayerPrefs.GetInt("CurentScore"));
        Play.Do("wait 1.5");
        Assert.Equal(8, PlayerPrefs.GetInt("CurentScore"));
        Assert.Equal(2, PlayerPrefs.GetInt("MaxPeaMount"));
        Assert.Equal("8", GameObject.Find("GameScore").GetComponent<UnityEngine.UI.Text>().text);
    }

    [Fact]
    public void AChainOfTwoRisesIsACombo()
    {
        // The 0 dropped between the two 0s makes a 1, which then rises to 2 with the two 1s on row
        // 1; that second rise is what logs the Combo trigger.
        Play.Board(new[] { "#...#", ".11.#", ".0.0.", "....#", "#...#" }, 0);
        Play.Drop(2, 2);
        string screen = Play.Do("wait 3");
        Assert.Equal("#...#\n....#\n..2..", string.Join("\n", Play.Row(0), Play.Row(1), Play.Row(2)));
        Assert.Contains("LinkCombo: trigger Combo", screen);
    }

    [Fact]
    public void ARiseToSixIsCountedAndLevelSevenClearsItsNeighbours()
    {
        // The three 6s rise to 7, which clears itself and both its neighbours, the 3 and the 5,
        // and GetDMount stays unset; three 5s rising to 6 then set GetDMount to 1.
        Play.Board(new[] { "#...#", ".3..#", ".6.6.", "..5.#", "#...#" }, 6);
        Play.Drop(2, 2);
        Play.Do("wait 2");
        Assert.Equal(new[] { "#...#", "....#", ".....", "....#" }, Enumerable.Range(0, 4).Select(Play.Row).ToArray());
        Assert.False(PlayerPrefs.HasKey("GetDMount"));

        Play.Board(new[] { "#...#", "....#", ".5.5.", "....#", "#...#" }, 5);
        Play.Drop(2, 2);
        Play.Do("wait 2");
        Assert.Equal("..6..", Play.Row(2));
        Assert.Equal(1, PlayerPrefs.GetInt("GetDMount"));
    }

    [Fact]
    public void ThePairsLowerTileGoesFirstAndHandsOverToTheOtherWhenItsChainReachesIt()
    {
        // The pair's 0 lands at column 1 and joins the two 0s at column 0 to make a 1. That 1
        // joins the pair's 1 at column 2 and the 1 on row 3, leaving a 2 where the pair's other
        // tile stood.
        Play.Board(new[] { "#...#", "0...#", "0....", ".1..#", "#...#" }, 0, 1);
        Play.Drop(2, 1, true);
        Play.Do("wait 3");
        Assert.Equal("..2..", Play.Row(2));
        Assert.Equal("....#", Play.Row(1));
        Assert.Equal("....#", Play.Row(3));
        Assert.False(GameClass.Game_Class_StopTwoXiaoChu);

        // The lower tile rises to 7 on its own chain: it clears itself and its neighbours, the other tile too.
        Play.Board(new[] { "#...#", ".6..#", ".....", ".6..#", "#...#" }, 6, 7);
        Play.Drop(2, 2, true);
        Play.Do("wait 3");
        Assert.Equal(new[] { "#...#", "....#", ".....", "....#" }, Enumerable.Range(0, 4).Select(Play.Row).ToArray());
    }

    [Fact]
    public void WhenNoEmptyCellIsLeftTheResultPanelOpens()
    {
        Play.Board(new[] { "#012#", "1201#", "20.01", "0120#", "#201#" }, 5);
        PlayerPrefs.SetInt("CurentScore", 1200);
        // A score of 1200 above the stored top of 1000 makes the panel show 1200 as the top score
        // and turn on IsNewScore.
        PlayerPrefs.SetInt("TopScore", 1000);
        Play.Drop(2, 2);
        string screen = Play.Do("wait 0.5");
        var over = Play.Find<GameOverUI>();
        Assert.NotNull(over);
        Assert.Equal(0, PlayerPrefs.GetInt("BaoCunJiLu"));
        Assert.Equal(23, PlayerPrefs.GetInt("Glod"));
        Assert.Equal("+3", GameObject.Find("AddCText").GetComponent<UnityEngine.UI.Text>().text);
        Assert.Equal("1", over.GetPlayMount.text);
        Assert.Equal("1200", over.TopScore.text);
        Assert.True(over.IsNewScore.activeSelf);
        Assert.NotNull(over.GameFaill.sprite);
        Assert.Contains("ReportScore(1200)", screen);
        Assert.Contains("sound Over", screen);
    }
}
