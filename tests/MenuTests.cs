/*
 * Drives start-up, the menu and the settings panel through the Play helper. Play.Start resets the
 * game statics. After that, "wait" advances simulated time and "call" runs a UI handler, returning
 * the printed screen. The tests check PlayerPrefs, the static voice flag, the BGM AudioSource,
 * Animator states, sprite paths and the active scene. The screen text also shows tracking calls
 * and played sounds.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Start-up, menu, settings, skin and sounds.</summary>
public class MenuTests
{
    /// <summary>
    /// It is looked up again on every read, so it follows whichever BGM object exists after a scene
    /// change.
    /// </summary>
    static AudioSource Music { get { return GameObject.Find("BGM").GetComponent<AudioSource>(); } }

    [Fact]
    public void StartUpWritesDefaultsStartsMusicAndOpensTheMenuOneSecondLater()
    {
        Play.Start();
        Assert.Equal(20, PlayerPrefs.GetInt("Glod"));
        Assert.Equal(1f, PlayerPrefs.GetFloat("Voice"));
        Assert.True(GameClass.Game_Class_VoiceKG);
        Assert.True(Music.loop);
        Assert.Equal(1f, Music.volume);
        // Waiting 0.9 s and then 0.2 s more brackets the one-second delay. The scene is still
        // Start at 0.9 s and LoadUI by 1.1 s, and the music object carries across.
        Play.Do("wait 0.9");
        Assert.Equal("Start", Engine.activeScene);
        Play.Do("wait 0.2");
        Assert.Equal("LoadUI", Engine.activeScene);
        Assert.NotNull(GameObject.Find("BGM"));
    }

    [Fact]
    public void ASavedVoiceOffStartsMuted()
    {
        string file = Path.GetTempFileName();
        // Saved settings map each key to a type and a string value. A Voice of 0 must clear the
        // switch and mute the music on start.
        File.WriteAllText(file, "{\"Voice\":[\"float\",\"0\"]}");
        Play.Start(file);
        Assert.False(GameClass.Game_Class_VoiceKG);
        Assert.Equal(0f, Music.volume);
        File.Delete(file);
    }

    [Fact]
    public void MenuHidesSettingsEntersTheGameAndOpensSettings()
    {
        Play.Start();
        // Waiting 1.1 s passes the start-up delay, so the LoadUI menu is active.
        Play.Do("wait 1.1");
        var set = GameObject.Find("Canvas").GetComponentInChildren<LoadUI>().SetUI;
        Assert.False(set.activeSelf);
        string screen = Play.Do("call LoadUI.OpenSetUI");
        Assert.True(set.activeSelf);
        Assert.Equal("SetAnimation", set.GetComponent<Animator>().state);
        Assert.Contains("TrackButtonActionWithName(OpenSetUI)", screen);
        screen = Play.Do("call LoadUI.EnterGame");
        Assert.Contains("TrackButtonActionWithName(EnterGame)", screen);
        Assert.Contains("sound Button", screen);
        Assert.Equal("peas", Engine.activeScene);
    }

    [Fact]
    public void VoiceSwitchFlipsSpritesSavedValueAndMusic()
    {
        Play.Start();
        Play.Do("wait 1.1");
        Play.Do("call LoadUI.OpenSetUI");
        var set = Play.Find<GameSetUI>();
        Assert.Equal("voice_on", set.VioceImage.sprite.name);
        Play.Do("call GameSetUI.Voice");
        Assert.False(GameClass.Game_Class_VoiceKG);
        Assert.Equal("voice_off", set.VioceImage.sprite.name);
        // The pressed sprite has the same name with a 2 suffix, so both states swap together.
        Assert.Equal("voice_off2", set.VoiceButton.spriteState.pressedSprite.name);
        Assert.Equal(0f, PlayerPrefs.GetFloat("Voice"));
        Assert.Equal(0f, Music.volume);
        Play.Do("call GameSetUI.Voice");
        Assert.True(GameClass.Game_Class_VoiceKG);
        Assert.Equal("voice_on2", set.VoiceButton.spriteState.pressedSprite.name);
        Assert.Equal(1f, Music.volume);
        Play.Do("call GameSetUI.CloseSelf");
        Assert.Equal("SetAnimationBout", set.GetComponent<Animator>().state);
    }

    [Fact]
    public void SettingsShowSoundOffWhenItWasOffOnStart()
    {
        Play.Start();
        Play.Do("wait 1.1");
        // Voice is still saved as 1 here, so the sprite after the reload must follow the in-memory
        // flag.
        GameClass.Game_Class_VoiceKG = false;
        Play.Do("scene LoadUI");
        Play.Do("call LoadUI.OpenSetUI");
        Assert.Equal("voice_off", Play.Find<GameSetUI>().VioceImage.sprite.name);
    }

    /// <summary>
    /// Reads the sprite's resource path from a UI Image when there is one, and otherwise from a
    /// SpriteRenderer.
    /// </summary>
    static string Skin(string name)
    {
        var go = GameObject.Find(name);
        var image = go.GetComponent<Image>();
        return image != null ? image.sprite.resourcePath : go.GetComponent<SpriteRenderer>().sprite.resourcePath;
    }

    [Fact]
    public void SkinTakesDayNightAndChineseSprites()
    {
        Play.Start();
        Play.Do("wait 1.1");
        Assert.Equal(1, PlayerPrefs.GetInt("SkinIndex"));
        Assert.Equal("DaySprite/start", Skin("StartButton"));
        Assert.Equal("DaySprite/start2", GameObject.Find("StartButton").GetComponent<Button>().spriteState.pressedSprite.resourcePath);
        Assert.Equal("DaySprite/bg", Skin("Background"));

        // Skin index 2 with Simplified Chinese takes start and logo from NightCNSprite, but the
        // background from NightDaySprite. The scene reload applies the new choice.
        PlayerPrefs.SetInt("SkinIndex", 2);
        Application.systemLanguage = SystemLanguage.ChineseSimplified;
        Play.Do("scene LoadUI");
        Assert.Equal("NightCNSprite/start", Skin("StartButton"));
        Assert.Equal("NightCNSprite/logo", Skin("Logo"));
        Assert.Equal("NightDaySprite/bg", Skin("Background"));
    }

    [Fact]
    public void SoundsPlayOnlyWhileTheVoiceSwitchIsOn()
    {
        Play.Start();
        Play.Do("wait 1.1");
        // Sound 9 prints as Over and plays through a temporary "One shot audio" object that is
        // gone 0.1 s later. The == null check works because Unity reports destroyed objects as
        // null.
        SoundManager.PlaySnd(9);
        Assert.Contains("sound Over", Play.Do("show"));
        var sound = GameObject.Find("One shot audio");
        Assert.NotNull(sound);
        Play.Do("wait 0.1");
        Assert.True(sound == null);
        MISS.Game.Helper.GameHelper.SetVioceVolume(false);
        SoundManager.PlaySnd(9);
        Assert.DoesNotContain("sound", Play.Do("show"));
    }
}
