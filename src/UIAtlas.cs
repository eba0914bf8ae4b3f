/*
 * Asset that holds an atlas texture and its sprites and looks sprites up by name. OnEnable builds
 * the lookup table from the serialized list, and GetSprite and SetSprite use that table
 * afterwards. SetSprite puts a found sprite on a UI Image and logs an error when the name is
 * missing.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class UIAtlas : ScriptableObject {

    /// <summary>
    /// 图集使用的贴图
    /// </summary>
    [Header("图集")]
    public Texture2D mainTexture;

    private Dictionary<string, Sprite> spriteDict;

    [Header("图集内的图片")]
    public List<Sprite> spriteLists = new List<Sprite>();

    public void OnEnable()
    {
        // Rebuilt on every enable, so edits to spriteLists take effect only after that.
        spriteDict = new Dictionary<string, Sprite>(spriteLists.Count);
        foreach (Sprite sp in spriteLists)
        {
            // Dictionary.Add throws if two sprites share a name.
            spriteDict.Add(sp.name, sp);
        }
    }

    /// <summary>
    /// 根据名字获取Sprite
    /// </summary>
    /// <param name="spriteName"></param>
    /// <returns></returns>
    public Sprite GetSprite(string spriteName)
    {
        Sprite tSprite = null;
        // TryGetValue leaves tSprite null for an unknown name, so callers get null, not an
        // exception.
        spriteDict.TryGetValue(spriteName, out tSprite);
        return tSprite;
    }

    /// <summary>
    /// 给Image设置Sprite
    /// </summary>
    /// <param name="im"></param>
    /// <param name="spriteName"></param>
    public void SetSprite(ref Image im, string spriteName)
    {
        // A null Image is ignored without logging.
        if (im == null)
        {
            return;
        }
        var tSprite = GetSprite(spriteName);
        if (tSprite != null)
        {
            // Sets overrideSprite, so the Image's own sprite field stays unchanged.
            im.overrideSprite = tSprite;
        }
        else
        {
            Log.Error("你要设置的spriteName " + spriteName + "没有在这个图集中");
        }
    }
}
