/*
 * Tests the in-play HUD, the pause, purchase, result and fail panels, and the board effects, each
 * entered through Play.Board. Panel state comes from activeSelf, Animator states and Text
 * contents. Ad, share and score-report calls come from the returned screen text. Stored values
 * come from PlayerPrefs and GameClass statics. The moxingrotation effects are called directly, and
 * one private field is read by reflection.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The in-play HUD, its panels, the fail screen and the board effects.</summary>
public class PanelTests
{
    /// <summary>
    /// Six locked cells (the corners plus the right edge of rows 1 and 3), with every other cell
    /// empty.
    /// </summary>
    static readonly string[] Empty = { "#...#", "....#", ".....", "....#", "#...#" };
    static GameUI Ui { get { return Play.Find<GameUI>(); } }
    static string Text(string name) { return GameObject.Find(name).GetComponent<Text>().text; }

    [Fact]
    public void TutorialPagesFollowTheHelpIndex()
    {
        // No rows means the first run, so the tutorial opens on page 0 with HelpInt 1. Dropping
        // the piece on the centre moves it to page 1.
        Play.Board();
        Assert.True(Ui.ThreeHelpImage[0].activeSelf && Ui.ThreeSmallImage[0].activeSelf);
        Assert.Equal(1, Ui.AnimatorHelpMove.GetInteger("HelpInt"));
        Assert.False(Ui.HelpHide[0].activeSelf);
        Play.Drop(2, 2);
        Assert.True(Ui.ThreeHelpImage[1].activeSelf && Ui.TipPicTure.activeSelf);
        Assert.False(Ui.ThreeHelpImage[0].activeSelf);
    }

    [Fact]
    public void SwapTipShowsFromTenTo12Point3Seconds()
    {
        // Board already waited 0.1 s, so the checks fall at 9.8, 10.2 and 12.5 s, either side of
        // the 10 s start and the 12.3 s end.
        Play.Board(Empty, 1);
        Play.Do("wait 9.7");
        Assert.False(Ui.TipSwap.activeSelf);
        Play.Do("wait 0.4");
        Assert.True(Ui.TipSwap.activeSelf);
        Play.Do("wait 2.3");
        Assert.False(Ui.TipSwap.activeSelf);
    }

    [Fact]
    public void HudButtonsOpenPausePurchaseAndVideoPoints()
    {
        Play.Board(Empty, 1);
        // Asking for a video reward shows the ad, sets the special flag and stores the current
        // score of 42 under its own key. Coins stay at the default 20.
        PlayerPrefs.SetInt("CurentScore", 42);
        string screen = Play.Do("call GameUI.LookShipingTeShuGivePoint");
        Assert.Contains("ShowVungleADs()", screen);
        Assert.Equal(1, PlayerPrefs.GetInt("TeShuShiping"));
        Assert.Equal(42, PlayerPrefs.GetInt("CurentScoreShiPing"));
        Assert.Equal(20, PlayerPrefs.GetInt("Glod"));
        Play.Do("call GameUI.OpenNeiGou");
        Assert.Equal("GetPointOpen", Ui.GetPointUI.GetComponent<Animator>().state);
        screen = Play.Do("call GameUI.StopGameUITip");
        Assert.Equal("StopGame", Ui.StopGameUI.GetComponent<Animator>().state);
        Assert.Contains("TrackButtonActionWithName(StopGameUITip)", screen);
        Assert.True(Ui.GetPointUI.activeSelf && Ui.StopGameUI.activeSelf);
    }

    [Fact]
    public void CoinPopupShowsPlusNThenTheNewTotal()
    {
        Play.Board(Empty, 1);
        // The display starts at 20 while 25 is saved. After 1.3 s the +5 popup is hidden and the
        // label shows the saved total.
        PlayerPrefs.SetInt("Glod", 25);
        Ui.CurrentPointMount.text = "20";
        Ui.WaitAddCText(5);
        Assert.Equal("+5", Ui.AddCText.text);
        Assert.True(Ui.AddCText.gameObject.activeSelf);
        Play.Do("wait 1.3");
        Assert.False(Ui.AddCText.gameObject.activeSelf);
        Assert.Equal("25", Text("CurrentPointMount"));
    }

    [Fact]
    public void PausePanelRestartsResumesOrQuits()
    {
        // The level-3 centre tile lets the restart be seen clearing the board along with the
        // score.
        Play.Board(new[] { "#...#", "....#", "..3..", "....#", "#...#" }, 1);
        PlayerPrefs.SetInt("CurentScore", 9);
        Play.Do("call GameUI.StopGameUITip");
        Play.Do("call StopGameUI.GoOnGame");
        Assert.Equal("StopGameOut", Ui.StopGameUI.GetComponent<Animator>().state);
        Play.Do("call StopGameUI.AgainGame");
        Assert.Equal("peas", Engine.activeScene);
        Assert.Equal(".....", Play.Row(2));
        Assert.Equal(0, PlayerPrefs.GetInt("CurentScore"));
        Play.Do("call GameUI.StopGameUITip");
        Play.Do("call StopGameUI.ReturnMainUI");
        Assert.Equal("LoadUI", Engine.activeScene);
    }

    [Fact]
    public void ResultPanelSharesByLanguageAndLeaves()
    {
        Play.Board(Empty, 1);
        PlayerPrefs.SetInt("TopScore", 300);
        Ui.GameOverUI.SetActive(true);
        // The top-score share carries the saved 300. After the switch to Traditional Chinese,
        // ShareDMount goes through mobShareDate.
        Assert.Contains("facebookShareDate(0, 300)", Play.Do("call GameOverUI.ShareJieTu"));
        Assert.Contains("facebookShareDate(2, 0)", Play.Do("call GameOverUI.SharePlayMount"));
        Play.Do("lang ChineseTraditional");
        Assert.Contains("mobShareDate(1, 0)", Play.Do("call GameOverUI.ShareDMount"));
        Assert.Contains("sound Button", Play.Do("call GameOverUI.TapToShare"));
        Assert.Contains("sound Button", Play.Do("call GameOverUI.OpenFackBookOrWeiXin"));
        Play.Do("call GameOverUI.RestartGame");
        Assert.Equal("peas", Engine.activeScene);
        // RestartGame loaded a new scene, so Ui finds the new GameUI and its result panel has to
        // be shown again.
        Ui.GameOverUI.SetActive(true);
        Play.Do("call GameOverUI.ReturnMainUI");
        Assert.Equal("LoadUI", Engine.activeScene);
    }

    [Fact]
    public void FailScreenKeepsTheBestScoreAndLeavesAfterOneSecond()
    {
        Play.Board(Empty, 1);
        PlayerPrefs.SetInt("TopScore", 30);
        // A score of 50 beats the saved 30, so it is reported, shown as the best and saved as
        // TopScore.
        GameClass.Game_Class_GameScore = 50;
        GameLevel.mount = 3;
        string screen = Play.Do("call moxingrotation.waittimetoGameFail");
        Assert.Equal("GameFail", Engine.activeScene);
        Assert.Contains("TrackPageEndWithName(PlayGame)", screen);
        Assert.Contains("TrackPageBeginWithName(GameFail)", screen);
        Assert.Contains("ReportScore(50)", screen);
        Assert.Equal("50", Text("FailTopScore"));
        Assert.Equal(50, PlayerPrefs.GetInt("TopScore"));
        Assert.Contains("Share()", Play.Do("call GameFail.share"));
        // Another round also comes about a second later, with the score reset to 0.
        Play.Do("call GameFail.AgainGame");
        Play.Do("wait 0.9");
        Assert.Equal("GameFail", Engine.activeScene);
        Play.Do("wait 0.2");
        Assert.Equal("peas", Engine.activeScene);
        Assert.Equal(0, GameClass.Game_Class_GameScore);

        // A lower score of 20 keeps the best at 50. Going back to the menu resets GameLevel.mount
        // from 3 to 0.
        GameClass.Game_Class_GameScore = 20;
        Play.Do("scene GameFail");
        Assert.Equal("50", Text("FailTopScore"));
        Assert.Equal("20", Text("FailScore"));
        Play.Do("call GameFail.GOtoloadUI");
        Play.Do("wait 1.1");
        Assert.Equal("LoadUI", Engine.activeScene);
        Assert.Equal(0, GameLevel.mount);
    }

    [Fact]
    public void BoardEffectsTurnExplodeCheckAndStop()
    {
        Play.Board(new[] { "#...#", "....#", "..3..", "....#", "#...#" }, 1);
        var fx = Play.Find<moxingrotation>();
        var other = new GameObject("Ball");
        other.AddComponent<Rigidbody2D>().velocity = new Vector2(2, -4);
        other.transform.position = new Vector3(-1, 0);
        fx.torotation(other.transform);
        // The velocity is the same both times, so only the ball's side changes the private value,
        // from -0.5 on the left to 0.5 on the right, to three decimals.
        Assert.Equal(-0.5f, (float)typeof(moxingrotation).GetField("MoxingRotation_ko", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(fx), 3);
        other.transform.position = new Vector3(1, 0);
        fx.torotation(other.transform);
        Assert.Equal(0.5f, (float)typeof(moxingrotation).GetField("MoxingRotation_ko", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(fx), 3);

        Assert.False(fx.BOXHaveYesOrNo());
        Play.Cell(2, 2).Peas_Title_BoxType = 0;
        Assert.True(fx.BOXHaveYesOrNo());

        // The type-2 Box and the BoxCollective object are destroyed and the type-0 Box stays. Two
        // baozha explosions are spawned.
        Play.Cell(1, 1).gameObject.tag = "Box";
        Play.Cell(1, 1).Peas_Title_BoxType = 2;
        Play.Cell(1, 2).gameObject.tag = "Box";
        Play.Cell(1, 2).Peas_Title_BoxType = 0;
        other.tag = "BoxCollective";
        Play.Do("call moxingrotation.DestoryBothBox");
        Assert.True(other == null);
        Assert.True(Play.Cell(1, 1) == null);
        Assert.False(Play.Cell(1, 2) == null);
        Assert.Equal(2, System.Array.FindAll(Object.FindObjectsOfType<Animator>(), a => a.name == "baozha(Clone)").Length);

        Play.Do("call moxingrotation.StopAnimation");
        Assert.False(fx.GetComponent<Animator>().enabled);
    }
}
