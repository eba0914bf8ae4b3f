/*
 * xUnit tests for helper classes that no screen drives: saved coins and settings, encrypted
 * profile entries, game state and server addresses, models, the sprite atlas, protected number
 * types, background loading, timers and the polygon mesh effect. xUnit builds a fresh instance for
 * each test, so the constructor's Engine.Reset runs before every one. The tests call the classes
 * directly and read results back, often through PlayerPrefs or Engine.Output.
 */
using System;
using System.Collections.Generic;
using GOLib.Tool;
using MISS.Game.Helper;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The calls that no screen makes.</summary>
public class CallTests
{
    public CallTests() { Engine.Reset(); }

    [Fact]
    public void GameHelperKeepsCoinsCharactersFlagsVolumesAndShares()
    {
        GameHelper.InitData();
        // Adding 5 reads back as 25 after a refused delete of 26, so InitData starts the count at
        // 20; deleting exactly 25 is allowed and leaves 0.
        GameHelper.Game_Helper_AddPlayerGlodMount(5);
        Assert.False(GameHelper.Game_Helper_DelPlayerGlodMont(26));
        Assert.Equal(25, GameHelper.Game_Helper_GetPlayerGlodMount());
        Assert.True(GameHelper.Game_Helper_DelPlayerGlodMont(25));
        Assert.Equal(0, GameHelper.Game_Helper_GetPlayerGlodMount());

        Assert.Equal(1, GameHelper.Game_Helper_CurrentPlayerChoice());
        GameHelper.Game_Helper_ChangPlayerChoice(4);
        Assert.Equal(4, GameHelper.Game_Helper_CurrentPlayerChoice());
        Assert.True(GameHelper.GetPlayerData(0));
        Assert.False(GameHelper.GetPlayerData(3));
        GameHelper.unlockPlayerData(3);
        Assert.True(GameHelper.GetPlayerData(3));

        Assert.True(GameHelper.EnterGameOnce());
        Assert.False(GameHelper.EnterGameOnce());
        Assert.Equal(1f, GameHelper.GetMusicVolume());
        GameHelper.SetMusicVolume(0.5f);
        Assert.Equal(0.5f, GameHelper.GetMusicVolume());
        Assert.True(GameHelper.GetVioceVolume());
        GameHelper.SetVioceVolume(false);
        Assert.False(GameHelper.GetVioceVolume());

        // A second InitData keeps the spent count at 0 instead of granting the starting 20 again.
        GameHelper.InitData();
        Assert.Equal(0, GameHelper.Game_Helper_GetPlayerGlodMount());

        GameHelper.ShareMount();
        GameHelper.ShareMount();
        Assert.Equal(2, PlayerPrefs.GetInt("FBWXMount"));
        // Day % 28 + 1 is never today's day: the 5th gives 6 and the 28th gives 1. The stored
        // share day therefore differs from today, and the next share restarts the count at 1.
        PlayerPrefs.SetInt("ShareFBWXMount", DateTime.Today.Day % 28 + 1);
        GameHelper.ShareMount();
        Assert.Equal(1, PlayerPrefs.GetInt("FBWXMount"));
    }

    [Fact]
    public void PlayerProfileStoresEncryptedEntriesThatOnlyReadUnderTheirOwnKey()
    {
        Assert.Equal(1, PlayerProfile.LoadTownHallCurrentLevel());
        Assert.True(PlayerProfile.HasKey("key_town_hall_current_level"));
        Assert.False(PlayerPrefs.HasKey("key_town_hall_current_level"));
        PlayerProfile.SaveTownHallCurrentLevel(7);
        Assert.Equal(7, PlayerProfile.LoadTownHallCurrentLevel());
        Assert.True(PlayerProfile.LoadTownHallAvatarIconSwitch());
        PlayerProfile.SaveTownHallAvatarIconSwitch(false);
        Assert.False(PlayerProfile.LoadTownHallAvatarIconSwitch());
        Assert.Equal(5000000000L, PlayerProfile.LoadLongValue("big", 5000000000L));
        PlayerProfile.SaveServerIp("127.0.0.1");
        Assert.Equal("127.0.0.1", PlayerProfile.LoadServerIp());
        PlayerProfile.SaveUserAccount("a@b");
        Assert.Equal("a@b", PlayerProfile.LoadUserAccount());

        // The encrypted value saved for KeyServerIp is copied under the encrypted account key. It
        // reads back as an empty string there, so an entry does not decrypt under a key other than
        // its own.
        PlayerPrefs.SetString(SecurityTool.EncryptString("account_number"), PlayerPrefs.GetString(SecurityTool.EncryptString("KeyServerIp")));
        Assert.Equal("", PlayerProfile.LoadDebugAccountNumber());

        // Two checks in a row both pass; storing a value made for another device under the same
        // key makes the check fail.
        Assert.True(PlayerProfile.CheckDeviceUniqueID());
        Assert.True(PlayerProfile.CheckDeviceUniqueID());
        PlayerPrefs.SetString(SecurityTool.EncryptString("device_unique_id"), SecurityTool.EncryptString("device_unique_id@another device"));
        Assert.False(PlayerProfile.CheckDeviceUniqueID());
        PlayerProfile.ClearProfile();
        Assert.False(PlayerProfile.HasKey("KeyServerIp"));
    }

    [Fact]
    public void GameDataTellsStateChangesServerAddressesAndConfig()
    {
        var seen = new List<string>();
        GameData.Event_GameStateChanged = (now, before) => seen.Add(now + "<" + before);
        GameData.GameState = GameState.OpenUI;
        // Setting the same state again raises no event, so two changes give two entries; the state
        // before the first change was HomePage.
        GameData.GameState = GameState.OpenUI;
        GameData.GameState = GameState.HomePage;
        Assert.Equal(new[] { "OpenUI<HomePage", "HomePage<OpenUI" }, seen);

        Assert.False(GameData.DebugEnabled);
        Assert.True(GameData.PackageType);
        Assert.Equal("1", GameData.BuildId);
        Assert.Equal("http://game-mirror.example/api/ad-rank", GameData.GetPHPServerUrl(PHPServetType.adRank));
        GameData.phpServerIP = "http://127.0.0.1/";
        Assert.Equal("http://127.0.0.1/", GameData.GetPHPServerIP());
        Assert.Equal("http://127.0.0.1/api/check-mail", GameData.GetPHPServerUrl(PHPServetType.RequestEmail));
        GameData.phpServerIP = string.Empty;

        Assert.True(GameData.IsPlayerDataReward(150031));
        Assert.False(GameData.IsPlayerDataReward(150025));
        // With Screen.height at 1920, 45000 / 1920 = 23.4375.
        Assert.Equal(45000f / Screen.height, GameData.GetAdjustUILayoutOnIPhoneXBottomValue());
    }

    class CoinModel : BaseModel { }

    [Fact]
    public void ModelsAreOnePerTypeAndTellValueChanges()
    {
        var model = ModelMgr.Instatance.GetModel<CoinModel>();
        Assert.Same(model, ModelMgr.Instatance.GetModel<CoinModel>());
        ValueUpdateEventArgs got = null;
        model.valueUpdateEvent += (sender, e) => got = e;
        model.DispatchValueUpdate("coins", 1, 2);
        Assert.Equal("coins", got.key);
        Assert.Equal(1, got.oldValue);
        Assert.Equal(2, got.newValue);
    }

    [Fact]
    public void AtlasGivesSpritesByNameAndSetsTheOverride()
    {
        var atlas = ScriptableObject.CreateInstance<UIAtlas>();
        var star = new Sprite { name = "star" };
        atlas.spriteLists.Add(star);
        atlas.OnEnable();
        Assert.Same(star, atlas.GetSprite("star"));
        Assert.Null(atlas.GetSprite("moon"));
        var image = new GameObject("Icon").AddComponent<Image>();
        image.sprite = new Sprite { name = "old" };
        atlas.SetSprite(ref image, "star");
        Assert.Same(star, image.overrideSprite);
        atlas.SetSprite(ref image, "moon");
        Assert.Same(star, image.overrideSprite);
        Assert.Contains("ERROR", string.Join("\n", Engine.Output));
    }

    [Fact]
    public void ProtectedValuesConvertAndWrapAround()
    {
        // Implicit conversions let these types be set from and read as plain numbers. Byte and
        // ushort wrap at their limits like the built-in types, so 255 + 1 gives 0 and 0 - 1 gives
        // 255.
        TssSdtByte b = (byte)255;
        b++;
        Assert.Equal(0, (byte)b);
        b--;
        Assert.Equal(255, (byte)b);
        TssSdtUshort u = (ushort)65535;
        u++;
        Assert.Equal(0, (ushort)u);
        TssSdtFloat f = 1.5f;
        f++;
        Assert.Equal(2.5f, (float)f);
        TssSdtDouble d = TssSdtDouble.NewTssSdtDouble();
        d--;
        Assert.Equal(-1.0, (double)d);
        TssSdtByte none = null;
        Assert.Equal(0, (byte)none);
        none++;
        Assert.Equal("0", none.ToString());
    }

    [Fact]
    public void ResourcesLoadInTheBackground()
    {
        var loader = new ResourcesLoader("Over", "Sounds", typeof(AudioClip));
        // The loader is not done until Engine.Step moves on one frame.
        loader.DoLoad();
        Assert.False(loader.IsDone);
        Engine.Step();
        Assert.True(loader.IsDone);
        Assert.Equal("Over", loader.Asset.name);
        Assert.True(((AudioClip)loader.Asset).length > 0);
    }

    [Fact]
    public void TimersRunOnRealTime()
    {
        var timer = new SimpleTimer();
        timer.Start(0.5f);
        // With timeScale 0, game time stays at 0 while real time advances: 0.4 s is short of the
        // 0.5 s timer, and another 0.2 s passes it.
        Time.timeScale = 0;
        Engine.Run(0.4f);
        Assert.False(timer.IsEnd());
        Assert.Equal(Time.unscaledTime, RealTime.time);
        Assert.Equal(0f, Time.time);
        Engine.Run(0.2f);
        Assert.True(timer.IsEnd());
        Assert.Equal(Engine.FrameTime, RealTime.deltaTime);
    }

    [Fact]
    public void PolygonImageTurnsTheQuadIntoTheSpritesOutline()
    {
        // A 200 by 100 rect with the default centre pivot, so its half sizes are 100 and 50.
        var go = new GameObject("Gem");
        ((RectTransform)go.AddComponent(typeof(RectTransform))).sizeDelta = new Vector2(200, 100);
        var image = go.AddComponent<Image>();
        image.sprite = new Sprite { name = "gem" };
        // A diamond of four outer points and a centre, split into four triangles that each end at
        // the centre, 12 indices in all.
        image.sprite.OverrideGeometry(new[] { new Vector2(-1, 0), new Vector2(0, 1), new Vector2(1, 0), new Vector2(0, -1), new Vector2(0, 0) },
            new ushort[] { 0, 1, 4, 1, 2, 4, 2, 3, 4, 3, 0, 4 });
        var effect = go.AddComponent<PolygonImage>();
        var vh = Quad();
        effect.ModifyMesh(vh);
        // The effect replaces the quad's 4 vertices with the outline's 5 and its 6 indices with
        // 12. Sprite units of ±1 stretch to the rect's half sizes, so (0, 1) lands at (0, 50) and
        // (-1, 0) at (-100, 0).
        Assert.Equal(5, vh.currentVertCount);
        Assert.Equal(12, vh.currentIndexCount);
        var v = new UIVertex();
        vh.PopulateUIVertex(ref v, 1);
        Assert.Equal(0f, v.position.x);
        Assert.Equal(50f, v.position.y);
        vh.PopulateUIVertex(ref v, 0);
        Assert.Equal(-100f, v.position.x);

        image.sprite = new Sprite { name = "plain" };
        vh = Quad();
        effect.ModifyMesh(vh);
        Assert.Equal(4, vh.currentVertCount);
    }

    static VertexHelper Quad()
    {
        var vh = new VertexHelper();
        for (int i = 0; i < 4; i++) vh.AddVert(new UIVertex());
        vh.AddTriangle(0, 1, 2);
        vh.AddTriangle(2, 3, 0);
        return vh;
    }
}
