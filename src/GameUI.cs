/*
 * Runs the in-game HUD. Start hides every popup, and in help mode also the HelpHide elements. Each
 * frame, Update refreshes the score, gold and top-score texts, shows the help page that matches
 * GameClass.Game_Class_HelpIndex, and cycles the swap tip on a timer. Game over happens in two
 * steps: GameOverUIOpen starts GetCapture, which copies a band of the screen into
 * GameClass.Game_Class_JieTu at the end of the frame, and 0.2 s later WaitTimeYoOpenJieSuan opens
 * GameOverUI showing that sprite. The remaining public methods open the pause panel, the
 * GetPointUI panel and the combo animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using MISS.Game.Helper;
using Random = UnityEngine.Random;


public class GameUI : MonoBehaviour
{

    public RectTransform outLine;
    public Text GameScore, CurrentPointMount, TopScore, TopScoreUp;
    public GameObject GetPointUI, StopGameUI, GameOverUI , LookShiPingGPoint;
    public GameObject TipSwap , LinkCombo;
    /// <summary>
    /// Seconds into the tip cycle. Update shows TipSwap once this passes 10 and hides it and resets
    /// to 0 past 12.3, so the tip is visible for about 2.3 s of every 12.3 s.
    /// </summary>
    public float ljtime;
    public GameObject[] TwoGameObject;

    //核心代码块
    public GameObject[] ThreeHelpImage;//这个是帮助图片
    public GameObject[] ThreeSmallImage;//这个是帮助小圆点
    public GameObject TipPicTure;//这个是一个图片提示
    public Animator AnimatorHelpMove;//帮助中线的动画
    public Text AddCText;//增加金币
    public GameObject[] HelpHide;//显示隐藏栏


    // Use this for initialization
    void Start()
    {
        // Needs a ChangeSpriteSkin somewhere in the scene, because the result of FindObjectOfType
        // is used directly.
        FindObjectOfType<ChangeSpriteSkin>().WaitToChangeSkin();

        if (GameClass.Game_Class_HelpMoShi)
        {

            HideSomeOnHelp();
        }

        GetPointUI.SetActive(false);
        StopGameUI.SetActive(false);
        GameOverUI.SetActive(false);
        LookShiPingGPoint.SetActive(false);
        TipSwap.SetActive(false);
        
        // TwoGameObject must hold at least two elements, and only the first two are hidden.
        TwoGameObject[0].SetActive(false);
        TwoGameObject[1].SetActive(false);
        TipPicTure.SetActive(false);

        GameScore.text = GameClass.Game_Class_GameScore.ToString();


    }


    /// <summary>
    /// 显示增加的金币
    /// </summary>
    /// <param name="Score">Score.</param>
    public void WaitAddCText(int Score)
    {
        // For a Score of 25 the label reads "+25".
        AddCText.text = "+" + Score.ToString();
        AddCText.gameObject.SetActive(true);

        // Invoked by name, so renaming WaitOverCText breaks this call with no compile error. After
        // 1.2 s the gold total is re-read and the "+N" label is hidden.
        Invoke("WaitOverCText", 1.2f);

    }


    void WaitOverCText()
    {
        CurrentPointMount.text = GameHelper.Game_Helper_GetPlayerGlodMount().ToString();
        AddCText.gameObject.SetActive(false);

    }


    /// <summary>
    /// 隐藏帮助元素
    /// </summary>
    public void HideSomeOnHelp()
    {

        for (int i = 0; i < HelpHide.Length; i++)
        {
            HelpHide[i].SetActive(false);
        }

    }

    /// <summary>
    /// 显示
    /// </summary>
    public void XianShiSomeOnHelp()
    {
        for (int i = 0; i < HelpHide.Length; i++)
        {
            HelpHide[i].SetActive(true);
        }

    }

    void OnDisable()
    {

        SdkToU3d.TrackPageEndWithName("PlayGame");

    }

    //小提示
    void Update()
    {

        //调整帮助模式
        if (GameClass.Game_Class_HelpMoShi)
        {

            // Index 1 shows page and dot 0 and sets HelpInt to 1. Index 2 shows page and dot 1 and
            // leaves the animator at its last value. Index 3 shows page and dot 2, hides
            // TipPicTure and sets HelpInt to 3. Any other index changes nothing. Both arrays need
            // three elements.
            if (GameClass.Game_Class_HelpIndex == 1)
            {

                ThreeHelpImage[0].SetActive(true);
                ThreeHelpImage[1].SetActive(false);
                ThreeHelpImage[2].SetActive(false);
                ThreeSmallImage[0].SetActive(true);
                ThreeSmallImage[1].SetActive(false);
                ThreeSmallImage[2].SetActive(false);
                AnimatorHelpMove.SetInteger("HelpInt", 1);



            }
            else if (GameClass.Game_Class_HelpIndex == 2)
            {

                ThreeHelpImage[0].SetActive(false);
                ThreeHelpImage[1].SetActive(true);
                ThreeHelpImage[2].SetActive(false);
                ThreeSmallImage[0].SetActive(false);
                ThreeSmallImage[1].SetActive(true);
                ThreeSmallImage[2].SetActive(false);
            }
            else if (GameClass.Game_Class_HelpIndex == 3)
            {

                ThreeHelpImage[0].SetActive(false);
                ThreeHelpImage[1].SetActive(false);
                ThreeHelpImage[2].SetActive(true);
                ThreeSmallImage[0].SetActive(false);
                ThreeSmallImage[1].SetActive(false);
                ThreeSmallImage[2].SetActive(true);
                TipPicTure.SetActive(false);
                AnimatorHelpMove.SetInteger("HelpInt", 3);

            }

        }
        else
        {

            // Outside help mode, the pages are cleared only if the third page is still showing.
            // The check below hides the animator object in every case.
            if (ThreeHelpImage[2].activeSelf)
            {

                ThreeHelpImage[0].SetActive(false);
                ThreeHelpImage[1].SetActive(false);
                ThreeHelpImage[2].SetActive(false);
                ThreeSmallImage[0].SetActive(false);
                ThreeSmallImage[1].SetActive(false);
                ThreeSmallImage[2].SetActive(false);
                TipPicTure.SetActive(false);
                AnimatorHelpMove.gameObject.SetActive(false);

            }

            if (AnimatorHelpMove.gameObject.activeSelf)
            {

                AnimatorHelpMove.gameObject.SetActive(false);
            }


        }

        ljtime += Time.deltaTime;
        if (ljtime > 10)
        {

            TipSwap.SetActive(true);

        }
        if (ljtime > 12.3f)
        {
            TipSwap.SetActive(false);
            ljtime = 0;
        }
        // Reads PlayerPrefs every frame, so any score written under "CurentScore" or "TopScore"
        // shows up on the next frame. StopGameUI.AgainGame resets the same "CurentScore" key.
        GameScore.text = PlayerPrefs.GetInt("CurentScore").ToString();
        CurrentPointMount.text = GameHelper.Game_Helper_GetPlayerGlodMount().ToString();
        TopScore.text = PlayerPrefs.GetInt("TopScore").ToString();
        TopScoreUp.text = PlayerPrefs.GetInt("TopScore").ToString();


    }

    public void StopGameUITip()
    {//暂停游戏
        SdkToU3d.TrackButtonActionWithName("StopGameUITip");
        SoundManager.PlaySnd(0);
        StopGameUI.SetActive(true);
        StopGameUI.GetComponent<Animator>().Play("StopGame");
    }


    public void GameOverUIOpen()
    {
        // The capture finishes at the end of this frame, well before the 0.2 s delay in
        // WaitToOpenFailUI, so the sprite is ready when the panel opens.
        StartCoroutine("GetCapture");
        PlayerPrefs.SetInt("BaoCunJiLu", 0);
        WaitToOpenFailUI();

    }

    public void LookShipingTeShuGivePoint()
    {

        PlayerPrefs.SetInt("TeShuShiping", 1);
        // Saves the score at ad time together with the TeShuShiping flag before the ad is shown.
        PlayerPrefs.SetInt("CurentScoreShiPing", PlayerPrefs.GetInt("CurentScore"));
        SdkToU3d.ShowVungleADs();

    }

    public void WaitToOpenFailUI()
    {

        Invoke("WaitTimeYoOpenJieSuan", 0.2f);

    }

    public void WaitTimeYoOpenJieSuan()
    {
        LookShiPingGPoint.GetComponent<Animator>().Play("LookShiPingOver");

        SdkToU3d.TrackButtonActionWithName("GameOver");
        GameOverUI.SetActive(true);
        // Uses the sprite that GetCapture stored in GameClass.
        GameOverUI.GetComponent<GameOverUI>().GameFaill.sprite = GameClass.Game_Class_JieTu;
        GameOverUI.GetComponent<GameOverUI>().UpdateScore();


        SoundManager.PlaySnd(9);
    }

    private IEnumerator GetCapture()
    {
        // ReadPixels must run after rendering, so the coroutine waits for the end of the frame
        // first.
        yield return new WaitForEndOfFrame();
        int width = Screen.width;
        int height = Screen.height;
        // Takes a full-width band 0.562 of the screen high, starting 0.24 of the height up from
        // the bottom edge. On a 1920-pixel-high screen that is rows 460 to 1539, 1079 rows in all.
        Texture2D tex = new Texture2D(width, (int)(height * 0.562f), TextureFormat.RGB24, false);
        tex.ReadPixels(new Rect(0, (int)(0.24 * height), width, (int)(height * 0.562f)), 0, 0, true);
        tex.Apply();

        // The sprite rect matches the texture size and uses a centred pivot.
        GameClass.Game_Class_JieTu = Sprite.Create(tex, new Rect(0, 0, width, (int)(height * 0.562f)), new Vector2(0.5f, 0.5f));
    }






    //----------------------游戏比赛----------------------------

    public void ComboOne()
    {

        LinkCombo.GetComponent<Animator>().SetTrigger("Combo");


    }
    public void OpenNeiGou()
    {

        GetPointUI.SetActive(true);
        // The panel is activated before GetPointOpen is called on it.
        GetPointUI.GetComponent<GetPointUI>().GetPointOpen();

    }





    //----------------------游戏比赛----------------------------
}
