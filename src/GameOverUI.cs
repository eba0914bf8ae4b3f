/*
 * Drives the end-of-game panel. UpdateScore reads the run's score from the CurentScore preference,
 * awards currency, increments a play counter, updates the best score and the new-record badge, and
 * reports the figures to analytics. Three share methods send the best score, the GetDMount value
 * or the play count. They use a Facebook share on non-Chinese system languages and the mob share
 * otherwise. The remaining handlers play sound 0 and load the LoadUI or peas scene.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using MISS.Game.Helper;

public class GameOverUI : MonoBehaviour {

    /// <summary>
    ///  当前成绩
    /// </summary>
    public Text CurrentScore;
    /// <summary>
    /// 最好成绩
    /// </summary>
    public Text TopScore;
    /// <summary>
    /// 新纪录标识
    /// </summary>
    public GameObject IsNewScore;

    public Image GameFaill;

    // 钻石数.
    public Text GetDMount;

    // 游戏次数.
    public Text GetPlayMount;


	void Start () 
    {
    }
	
	void Update () 
    {
	
	}

    /// <summary>
    /// 返回主界面
    /// </summary>
    public void ReturnMainUI()
    {
        SoundManager.PlaySnd(0);
        SceneManager.LoadScene("LoadUI");
    }

    public void TapToShare()
    {

        SoundManager.PlaySnd(0);
    }

    public void OpenFackBookOrWeiXin()
    {
        SoundManager.PlaySnd(0);
    }

    public void RestartGame()
    {
        SceneManager.LoadScene("peas");
    }

    /// <summary>
    /// 更新分数
    /// </summary>
    public void UpdateScore()
    {
        // The reward runs only when TeShuShiping is 0 or unset. It equals score / 500 + 1 in
        // integer division, so 0 or 499 give 1 and 1000 gives 3. The amount is added to the stored
        // currency and shown on the GameUI found in the scene.
        if(PlayerPrefs.GetInt("TeShuShiping") == 0)
        {
            GameHelper.Game_Helper_AddPlayerGlodMount((PlayerPrefs.GetInt("CurentScore")/500)+1);
            FindObjectOfType<GameUI>().CurrentPointMount.text = GameHelper.Game_Helper_GetPlayerGlodMount() + "";
            FindObjectOfType<GameUI>().WaitAddCText((PlayerPrefs.GetInt("CurentScore")/500)+1);
        }

        //钻石数量的统计。
        GetDMount.text = PlayerPrefs.GetInt("GetDMount").ToString();
        SdkToU3d.TrackButtonActionWithName("GetDMount" + PlayerPrefs.GetInt("GetDMount"));

        //游戏次数统计
        if(PlayerPrefs.HasKey("GetPlayerMount") == false)
        {
            PlayerPrefs.SetInt("GetPlayerMount",1);
        }
        else
        {
            PlayerPrefs.SetInt("GetPlayerMount",PlayerPrefs.GetInt("GetPlayerMount")+1);
        }
        GetPlayMount.text = PlayerPrefs.GetInt("GetPlayerMount").ToString();
        SdkToU3d.TrackButtonActionWithName("GetPlayMount:" + PlayerPrefs.GetInt("GetPlayerMount"));

        CurrentScore.text = PlayerPrefs.GetInt("CurentScore") + "";
        // The stored score is copied into the shared static before the comparison, so later
        // readers of Game_Class_GameScore see this run's score.
        GameClass.Game_Class_GameScore = PlayerPrefs.GetInt("CurentScore");
        // Only a strictly higher score replaces TopScore and shows the badge; an equal score is
        // not a new record.
        if (PlayerPrefs.GetInt("TopScore") < GameClass.Game_Class_GameScore)
        {
            PlayerPrefs.SetInt("TopScore", GameClass.Game_Class_GameScore);
            TopScore.text = PlayerPrefs.GetInt("TopScore") + "";
            IsNewScore.gameObject.SetActive(true);
        }
        else
        {
            TopScore.text = PlayerPrefs.GetInt("TopScore") + "";
            IsNewScore.gameObject.SetActive(false);
        }
        SdkToU3d.ReportScore(PlayerPrefs.GetInt("TopScore"));
    }

    /// <summary>
    /// 分享结算数据
    /// </summary>
    public void ShareJieTu()
    {
        // flag ends up -1 for any Chinese system language and 1 otherwise. ShareDMount and
        // SharePlayMount repeat this pattern, passing 1 and 2 as the first argument instead of 0.
        int flag = 0;
        if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified || Application.systemLanguage == SystemLanguage.ChineseTraditional)
        {
            flag = -1;
        }
        else
        {
            flag = 1;
        }

        if (flag == 1)
        {
            SdkToU3d.facebookShareDate(0, PlayerPrefs.GetInt("TopScore"));
            SdkToU3d.TrackButtonActionWithName("FacebookInvatefriends_Share_JieTu");
        }
        else if (flag == -1)
        {
            SdkToU3d.mobShareDate(0, PlayerPrefs.GetInt("TopScore"));
            SdkToU3d.TrackButtonActionWithName("mobShare_Share_JieTu");
        }
    }

    /// <summary>
    /// 分享钻石数据
    /// </summary>
    public void ShareDMount()
    {
        int flag = 0;
        if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified || Application.systemLanguage == SystemLanguage.ChineseTraditional)
        {
            flag = -1;
        }
        else
        {
            flag = 1;
        }
        if (flag == 1)
        {
            SdkToU3d.facebookShareDate(1, PlayerPrefs.GetInt("GetDMount"));
            SdkToU3d.TrackButtonActionWithName("FacebookInvatefriends_Share_DMount");
        }
        else if (flag == -1)
        {
            SdkToU3d.mobShareDate(1, PlayerPrefs.GetInt("GetDMount"));
            SdkToU3d.TrackButtonActionWithName("mobShare_Share_DMount");
        }
    }

    /// <summary>
    /// 分享完成数据
    /// </summary>
    public void SharePlayMount()
    {
        int flag = 0;
        if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified || Application.systemLanguage == SystemLanguage.ChineseTraditional)
        {
            flag = -1;
        }
        else
        {
            flag = 1;
        }
        if (flag == 1)
        {
            SdkToU3d.facebookShareDate(2, PlayerPrefs.GetInt("GetPlayerMount"));
            SdkToU3d.TrackButtonActionWithName("FacebookInvatefriends_Share_PlayMount");
        }
        else if (flag == -1)
        {
            SdkToU3d.mobShareDate(2, PlayerPrefs.GetInt("GetPlayerMount"));
            SdkToU3d.TrackButtonActionWithName("mobShare_Share_PlayMount");
        }
    }
}
