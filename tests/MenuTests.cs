/*
 * Checks the main menu script on a fresh game: what Start stores and shows, the panel buttons,
 * level locks, the sound toggle, level loading and the link buttons. The constructor only builds
 * the menu, so each test first runs Engine.Frame to wake and start it before pressing any button.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Fresh
{
    readonly MyMenu menu;
    readonly AudioSource music;

    public MenuTests()
    {
        menu = Scenes.Menu();
        // The AudioSource on the menu's own object, which plays the music.
        music = menu.GetComponent<AudioSource>();
    }

    /// <summary>
    /// The names of the visible panels, separated by spaces; the string is empty when none is
    /// shown.
    /// </summary>
    string Panels() => string.Join(" ", new[] { menu.Main_Menu, menu.Levels_Menu, menu.More_Games_Menu }.Where(p => p.activeSelf).Select(p => p.name));

    [Fact]
    public void Start_on_a_fresh_install_opens_level_1_plays_music_and_shows_the_main_panel()
    {
        Engine.Frame();
        Assert.Equal(1, PlayerPrefs.GetInt("Level_Locked"));
        Assert.Equal(1000, PlayerPrefs.GetInt("TotalHealth"));
        Assert.True(MyMenu.soundbool);
        Assert.True(music.isPlaying);
        Assert.Same(menu.Soundclip, music.clip);
        Assert.True(menu.SoundIn.activeSelf);
        Assert.False(menu.SoundOut.activeSelf);
        Assert.False(menu.ShowLoading.activeSelf);
        // Fresh clears the request list, so this is exactly one banner request, made during the
        // first frame.
        Assert.Equal(new[] { "banner" }, AdsManager.requests);
        Assert.Equal("Main_Menu", Panels());
    }

    [Fact]
    public void Start_keeps_a_returning_players_progress_and_health()
    {
        PlayerPrefs.SetInt("Level_Locked", 4);
        PlayerPrefs.SetInt("TotalCoins", 50);
        PlayerPrefs.SetInt("TotalHealth", 700);
        Engine.Frame();
        Assert.Equal(4, PlayerPrefs.GetInt("Level_Locked"));
        Assert.Equal(700, PlayerPrefs.GetInt("TotalHealth"));
    }

    [Fact]
    public void Panel_buttons_show_their_panel_and_hide_the_others()
    {
        Engine.Frame();
        // Store, Settings and Exit hide all three panels, hence the empty expected string.
        var steps = new (Action button, string shown)[]
        {
            (menu.Play, "Levels_Menu"), (menu.Menu, "Main_Menu"), (menu.Map, "Levels_Menu"), (menu.NewGames, "More_Games_Menu"),
            (menu.Menu, "Main_Menu"), (menu.Store, ""), (menu.Menu, "Main_Menu"), (menu.Settings, ""), (menu.Menu, "Main_Menu"), (menu.Exit, ""),
        };
        foreach (var (button, shown) in steps)
        {
            button();
            Assert.Equal(shown, Panels());
        }
    }

    [Fact]
    public void A_lock_hides_while_its_level_is_open_and_follows_changes_next_frame()
    {
        Engine.Frame();
        // Level_Locked 1 hides only the first lock; at 3 the first three hide, but only after
        // another frame has run.
        Assert.Equal(new[] { false, true, true, true, true, true }, menu.Level_Locks.Select(l => l.activeSelf));
        PlayerPrefs.SetInt("Level_Locked", 3);
        Engine.Frame();
        Assert.Equal(new[] { false, false, false, true, true, true }, menu.Level_Locks.Select(l => l.activeSelf));
    }

    [Fact]
    public void Sound_toggle_mutes_then_unmutes()
    {
        Engine.Frame();
        menu.Sound();
        Assert.True(AudioListener.pause);
        Assert.True(menu.SoundOut.activeSelf);
        Assert.False(menu.SoundIn.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Assert.False(MyMenu.soundbool);
        // A second menu started afterwards reads the stored 0 and shows as muted too; soundbool is
        // static, so both menus share it.
        var restarted = Scenes.Menu();
        Engine.Frame();
        Assert.True(restarted.SoundOut.activeSelf);
        Assert.False(MyMenu.soundbool);
        // The music is stopped by hand so the assert below proves that unmuting restarts it.
        music.Stop();
        menu.Sound();
        Assert.False(AudioListener.pause);
        Assert.True(music.isPlaying);
        Assert.True(menu.SoundIn.activeSelf);
        Assert.False(menu.SoundOut.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.True(MyMenu.soundbool);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    [InlineData(5)]
    [InlineData(6)]
    public void A_closed_level_does_nothing_an_open_one_shows_loading_and_loads_4_s_later(int level)
    {
        Engine.Frame();
        // The button for this level, found by name.
        var gotoLevel = typeof(MyMenu).GetMethod("Goto_Level" + level);
        // One below the level number leaves this level closed: its lock shows and the button does
        // nothing, even after 5 s.
        PlayerPrefs.SetInt("Level_Locked", level - 1);
        Engine.Frame();
        Assert.True(menu.Level_Locks[level - 1].activeSelf);
        gotoLevel.Invoke(menu, null);
        Engine.Run(5);
        Assert.Equal(0, Application.loadedLevel);
        Assert.False(menu.ShowLoading.activeSelf);
        Assert.False(Handheld.activityIndicatorShown);
        Assert.DoesNotContain("interstitial", AdsManager.requests);

        PlayerPrefs.SetInt("Level_Locked", level);
        Engine.Frame();
        Assert.False(menu.Level_Locks[level - 1].activeSelf);
        gotoLevel.Invoke(menu, null);
        // The interstitial, the loading panel and the activity indicator come at once; the load
        // waits 4 s, so it has not happened at 3.9 s and has at 4.1 s.
        Assert.Contains("interstitial", AdsManager.requests);
        Assert.True(menu.ShowLoading.activeSelf);
        Assert.True(Handheld.activityIndicatorShown);
        Engine.Run(3.9f);
        Assert.Equal(0, Application.loadedLevel);
        Engine.Run(0.2f);
        // The loaded scene index equals the level number.
        Assert.Equal(level, Application.loadedLevel);
    }

    [Fact]
    public void Links_open_their_urls_and_share_hands_title_and_store_url_to_the_plugin()
    {
        Engine.Frame();
        menu.Rate();
        string store = Application.openedURL;
        Assert.Equal("https://play.google.com/store/apps/details?id=com.example.game", store);
        menu.More();
        Assert.Equal("https://play.google.com/store/apps/developer?id=Sample+Developer", Application.openedURL);
        menu.TryMe();
        Assert.Equal("https://play.google.com/store/apps/details?id=com.example.othergame", Application.openedURL);
        menu.Advertisment_Game("https://example.com/ad");
        Assert.Equal("https://example.com/ad", Application.openedURL);
        menu.Share();
        // Share hands over the same store address that Rate opened.
        Assert.Equal(store, SocialNetworks.sharedURL);
        Assert.False(string.IsNullOrEmpty(SocialNetworks.sharedTitle));
    }

    [Fact]
    public void ExitYes_quits()
    {
        Engine.Frame();
        menu.ExitYes();
        Assert.True(Application.quitting);
    }
}
