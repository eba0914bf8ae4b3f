/*
 * Handles the pause panel buttons. Each one logs the press and plays sound 0, then restarts the
 * game, resumes it or returns to the LoadUI menu.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class StopGameUI : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void AgainGame()
    {
        SdkToU3d.TrackButtonActionWithName("AgainGame");
        SoundManager.PlaySnd(0);
        // LoadScene takes effect on a later frame, so the resets below still run before the new
        // "peas" scene starts.
        SceneManager.LoadScene("peas");

        PlayerPrefs.SetInt("BaoCunJiLu", 0);
        PlayerPrefs.SetInt("CurentScore", 0);
        PlayerPrefs.SetInt("MaxPeaMount", 0);

        GameClass.Game_Class_GameScore = 0;
        GameClass.Game_Class_GameTopScore = 0;
    }
    public void GoOnGame()
    {
        SdkToU3d.TrackButtonActionWithName("GoOnGame");

        SoundManager.PlaySnd(0);
        // Resuming only plays the exit animation. This method does not deactivate the panel
        // itself.
        GetComponent<Animator>().Play("StopGameOut");



    }
    public void ReturnMainUI()
    {
        SdkToU3d.TrackButtonActionWithName("ReturnMainUI");

        SoundManager.PlaySnd(0);
        SceneManager.LoadScene("LoadUI");
    }

}
