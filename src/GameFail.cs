/*
 * Shows the final and best scores when the fail screen opens, and offers replay, return to the
 * loading scene, and sharing. Each button logs an analytics event. Replay and return then wait one
 * second through Invoke, reset the shared score and level counter, and load a scene.
 */
using DG.Tweening;
using UnityEngine;
using MISS.Game.Helper;
using UnityEngine.UI;

public class GameFail : MonoBehaviour
{

    public Text TopScore, currentScore;

    void Awake()
    {
        // Writes 0 to Abnormalexit1 as soon as this screen is reached.
        PlayerPrefs.SetInt("Abnormalexit1", 0);
        SdkToU3d.TrackPageBeginWithName("GameFail");
    }

    void Start()
    {
        currentScore.text = GameClass.Game_Class_GameScore + "";
        TopScore.text = getTopscore() + "";
    }

    public void AgainGame()
    {
        SdkToU3d.TrackButtonActionWithName("AgainGame");

        Invoke("WaitToAgainGame", 1f);
    }

    void OnDisable()
    {
        SdkToU3d.TrackPageEndWithName("GameFail");
    }

    public void GOtoloadUI()
    {
        SdkToU3d.TrackButtonActionWithName("GOtoloadUI");
        Invoke("waitToLoadUI", 1f);
    }

    public void share()
    {
        SdkToU3d.TrackButtonActionWithName("share");
        SdkToU3d.Share();
    }
    /// <summary>
    /// Raises the stored TopScore when the current score beats it and reports the resulting best
    /// score in both branches; the return value is that best score.
    /// </summary>
    int getTopscore()
    {
        if (GameClass.Game_Class_GameScore > PlayerPrefs.GetInt("TopScore"))
        {
            PlayerPrefs.SetInt("TopScore", GameClass.Game_Class_GameScore);
            SdkToU3d.ReportScore(GameClass.Game_Class_GameScore);
            return GameClass.Game_Class_GameScore;
        }
        else
        {
            int score = PlayerPrefs.GetInt("TopScore");
            // 提交最高分数。
            SdkToU3d.ReportScore(score);
            return PlayerPrefs.GetInt("TopScore");
        }
    }

    void waitToLoadUI()
    {

        GameClass.Game_Class_GameScore = 0;
        GameLevel.mount = 0;
        Application.LoadLevel("LoadUI");

    }

    void WaitToAgainGame()
    {
        GameClass.Game_Class_GameScore = 0;
        GameLevel.mount = 0;
        Application.LoadLevel("peas");
    }
}
