/*
 * Boots the app. It caps the frame rate at 60, survives scene loads, sets up game data and sound,
 * applies the saved voice setting, and loads LoadUI one second later, while Update ticks
 * SoundManager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using MISS.Game.Helper;
public class GoGameUI : MonoBehaviour
{



    void Start()
    {

        Application.targetFrameRate = 60;
        DontDestroyOnLoad(gameObject);
        GameHelper.InitData();
        SoundManager.Init();
        SoundManager.InitBGM();
        Input.multiTouchEnabled = false;
        // A missing "Voice" key reads as 0, so the music starts muted.
        if (PlayerPrefs.GetFloat("Voice") == 0)
        {
            SoundManager.SetBGMVolume(0);
            GameClass.Game_Class_VoiceKG = false;
        }
        else
        {
            SoundManager.SetBGMVolume(1);
            GameClass.Game_Class_VoiceKG = true;
        }
        Invoke("WaitToLoading", 1);



    }

    void Update()
    {


        SoundManager.Update();
    }

    void WaitToLoading()
    {

        SceneManager.LoadScene("LoadUI");

    }






}
