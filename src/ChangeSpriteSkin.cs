/*
 * Reskins the scene by swapping sprites on the active Images, Button pressed states and
 * SpriteRenderers for same-named sprites loaded from a Resources folder chosen by the saved
 * SkinIndex preference. WaitToChangeSkin picks the day or night folder and applies it. On a
 * Chinese system language it then applies a Chinese-specific folder on top. UpdateSkin finds the
 * components on its first call and reuses those arrays afterwards, so objects created later are
 * not reskinned by this instance.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;

public class ChangeSpriteSkin : MonoBehaviour
{
    /// <summary>
    /// 包含在内的Image
    /// </summary>
    private Image[] BothImage;
    private Button[] BothButton;
    private SpriteRenderer[] BothSpriteRenderer;

    void Start()
    {
    }

    /// <summary>
    ///  等待换肤
    /// </summary>
    public void WaitToChangeSkin()
    {
        string Path = "DaySprite/";
        // A missing key is saved as 1, so a first run uses the day folder; any stored value other
        // than 1 selects the night folder.
        if (!PlayerPrefs.HasKey("SkinIndex"))
        {
            PlayerPrefs.SetInt("SkinIndex", 1);
            Path = "DaySprite/";
        }
        else if (PlayerPrefs.GetInt("SkinIndex") == 1)
        {
            Path = "DaySprite/";
        }
        else
        {
            Path = "NightDaySprite/";
        }
        UpdateSkin(Path);
        if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified || Application.systemLanguage == SystemLanguage.ChineseTraditional)
        {
            if (Path == "DaySprite/")
            {
                Path = "DayCNSprite/";
            }
            else if (Path == "NightDaySprite/")
            {
                Path = "NightCNSprite/";
            }
        }
        // For a non-Chinese language Path is unchanged here, so the same folder is applied a
        // second time.
        UpdateSkin(Path);
    }

    /// <summary>
    /// 更新指定皮肤
    /// </summary>
    /// <param name="Path"></param>
    void UpdateSkin(string Path)
    {
        // 图片
        if (BothImage == null)
            BothImage = FindObjectsOfType<Image>();
        foreach (Image One in BothImage)
        {
            // A sprite is replaced only when a resource with its current name exists in the
            // folder, e.g. sprite "btn" under "DaySprite/" loads "DaySprite/btn"; otherwise it
            // keeps its sprite.
            if (One.sprite != null && Resources.Load(Path + One.sprite.name) != null)
            {
                // 替换图片
                One.sprite = Resources.Load<Sprite>(Path + One.sprite.name);
            }
        }
        // 按钮
        if (BothButton == null)
            BothButton = FindObjectsOfType<Button>();
        foreach (Button One in BothButton)
        {
            string SpriteName = string.Empty;
            if (One.GetComponent<Image>() != null && One.GetComponent<Image>().sprite != null)
            {
                SpriteName = One.GetComponent<Image>().sprite.name;
                SpriteState One_SpriteState = One.GetComponent<Button>().spriteState;
                // The pressed sprite is found by appending 2 to the Image sprite's name, e.g.
                // "btn" becomes "btn2"; the button's normal sprite is handled by the Image loop
                // above.
                if (Resources.Load(Path + SpriteName + "2") != null)
                {
                    One_SpriteState.pressedSprite = Resources.Load<Sprite>(Path + SpriteName + "2");
                    One.GetComponent<Button>().spriteState = One_SpriteState;
                }
            }
        }
        // 到两边的图片
        if (BothSpriteRenderer == null)
            BothSpriteRenderer = FindObjectsOfType<SpriteRenderer>();
        foreach (SpriteRenderer One in BothSpriteRenderer)
        {
            if (One.sprite != null && Resources.Load(Path + One.sprite.name) != null)
            {
                // 替换图片
                One.sprite = Resources.Load<Sprite>(Path + One.sprite.name);
            }
        }
    }

    void Update()
    {
    }
}
