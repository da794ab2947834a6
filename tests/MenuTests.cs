/*
 * Drives the menu scene, booted afresh with seed 1 for each test, through keys and taps on its
 * buttons. The tests check the scene each one leads to, the music setting kept in PlayerPrefs, the
 * ad stub and what the last frame drew.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void Space_or_the_play_button_starts_the_game_and_escape_quits()
    {
        Key("space");
        Assert.Equal("scene1", Player.scene);

        Player.Boot("scene_menu", 1);
        Frames(9);
        // After nine frames the first tap on the play button is expected to leave the menu in
        // place, and only the second to start the game.
        Touch(240, 560);
        Assert.Equal("scene_menu", Player.scene);
        Touch(240, 560);
        Assert.Equal("scene1", Player.scene);
        Assert.Equal(("IAB_MRECT", "middle", "top", true), (AdMobUnityPlugin.banner, AdMobUnityPlugin.horizontal, AdMobUnityPlugin.vertical, AdMobUnityPlugin.shown));

        Player.Boot("scene_menu", 1);
        Key("escape");
        Assert.True(Player.quit);
    }

    [Fact]
    public void The_music_button_turns_the_music_off_and_on()
    {
        var music = GameObject.Find("button_music").GetComponent<AudioSource>();
        Frames(10);
        Assert.Equal("1", PlayerPrefs.GetString("music"));
        Assert.Equal(("mus1", true), (music.clip.name, music.isPlaying));

        Touch(50, 750);
        Assert.Equal(("0", false), (PlayerPrefs.GetString("music"), music.isPlaying));
        Assert.Contains("button_music_s.image_off", Player.drawn);

        Touch(50, 750);
        Assert.Equal(("1", true), (PlayerPrefs.GetString("music"), music.isPlaying));
        Assert.Contains("button_music_s.image_on", Player.drawn);

        // Music turned off in the menu is expected to keep the game's music off too.
        Touch(50, 750);
        Playing();
        Assert.False(Start.audio.isPlaying);
    }

    [Fact]
    public void The_menu_shows_the_credits_scrolls_its_background_and_runs_at_30_frames_a_second()
    {
        var background = GameObject.Find("scroll").renderer.material;
        Frames(10);
        Assert.Contains("Music By \n Jon Sample", Player.drawn);
        Assert.Equal(0.002f, background.mainTextureOffset.x, 0.00001f);
        Assert.Equal(30, Application.targetFrameRate);
    }
}
