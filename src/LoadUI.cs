/*
 * Menu screen controller. Start applies the skin and hides the settings panel. EnterGame plays a
 * click, logs it and loads the "peas" scene, and OpenSetUI shows the settings panel with its
 * opening animation.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;



public class LoadUI : BaseUIManger
{

    public RectTransform outLine;
    public GameObject SetUI;

    // Use this for initialization
    void Start()
    {
        FindObjectOfType<ChangeSpriteSkin>().WaitToChangeSkin();
        SetUI.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void EnterGame()
    {



        SoundManager.PlaySnd(0);
        SdkToU3d.TrackButtonActionWithName("EnterGame");

        SceneManager.LoadScene("peas");



    }


    public void OpenSetUI()
    {

        SdkToU3d.TrackButtonActionWithName("OpenSetUI");

        SoundManager.PlaySnd(0);
        SetUI.SetActive(true);
        SetUI.GetComponent<Animator>().Play("SetAnimation");


    }

}
