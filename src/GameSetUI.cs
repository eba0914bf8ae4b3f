/*
 * Settings panel that shows the sound on/off icon and toggles game sound. Start and Voice both
 * choose sprites from VioceSprite by the shared Game_Class_VoiceKG flag. Indexes 0 and 1 are used
 * when sound is on and 2 and 3 when it is off, so the array needs at least four entries.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameSetUI : BaseUIManger
{
    /// <summary>
    /// 声音图标
    /// </summary>
    public Image VioceImage;
    /// <summary>
    /// 声音按钮
    /// </summary>
    public Button VoiceButton;
    /// <summary>
    /// 声音状态图
    /// </summary>
    public Sprite[] VioceSprite;

    void Start()
    {
        // SpriteState is a struct, so the copy is edited and then assigned back to the button to
        // take effect.
        SpriteState SelfSpState = VoiceButton.spriteState;
        if (GameClass.Game_Class_VoiceKG)
        {
            VioceImage.sprite = VioceSprite[0];
            SelfSpState.pressedSprite = VioceSprite[1];
            VoiceButton.spriteState = SelfSpState;
        }
        else
        {
            VioceImage.sprite = VioceSprite[2];
            SelfSpState.pressedSprite = VioceSprite[3];
            VoiceButton.spriteState = SelfSpState;
        }
    }

    void Update()
    {
    }

    /// <summary>
    /// 关闭自身
    /// </summary>
    public void CloseSelf()
    {
        SoundManager.PlaySnd(0);
        GetComponent<Animator>().Play("SetAnimationBout");
    }

    /// <summary>
    /// 切换游戏声音
    /// </summary>
    public void Voice()
    {
        SdkToU3d.TrackButtonActionWithName("Voice");
        GameClass.Game_Class_VoiceKG = !GameClass.Game_Class_VoiceKG;
        SpriteState SelfSpState = VoiceButton.spriteState;
        if (GameClass.Game_Class_VoiceKG)
        {
            VioceImage.sprite = VioceSprite[0];
            SelfSpState.pressedSprite = VioceSprite[1];
            VoiceButton.spriteState = SelfSpState;
            // Besides flipping the flag, Voice saves 1 or 0 under Voice and sets the background
            // music volume to match; the click sound plays after the flag has changed.
            PlayerPrefs.SetFloat("Voice", 1);
            SoundManager.PlaySnd(0);
            SoundManager.SetBGMVolume(1);
        }
        else
        {
            VioceImage.sprite = VioceSprite[2];
            SelfSpState.pressedSprite = VioceSprite[3];
            VoiceButton.spriteState = SelfSpState;
            PlayerPrefs.SetFloat("Voice", 0);
            SoundManager.PlaySnd(0);
            SoundManager.SetBGMVolume(0);
        }
    }
}
