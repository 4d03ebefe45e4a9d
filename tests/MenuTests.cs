/*
 * Checks the menu scene "game". Each test opens it through Open on cleared settings and drives it
 * with console commands through Do. It then reads object names, component values, saved settings
 * and printed text. In the show listing, each drawn GUI box appears as gui, its text and its
 * color.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Play;

public class MenuTests
{
    [Fact]
    public void MessagesAreRussianByDefaultEnglishOnSettingAndFadeAway()
    {
        Open("game");
        text_on_screen.SpawnText("привет", "hello", Color.red);
        // The message starts in Russian at full alpha, because Open cleared the language setting.
        Assert.Contains("gui привет (1.00, 0.00, 0.00, 1.00)", Do("wait 1", "show"));
        PlayerPrefs.SetInt("language_of game", 2);
        // Language 2 switches the live message to English; 31 frames in, its alpha is down to
        // 0.50.
        string shown = Do("wait 30", "show");
        Assert.Contains("gui hello (1.00, 0.00, 0.00, 0.50)", shown);
        Assert.DoesNotContain("привет", shown);
        // By frame 62 the text object is gone, and a frame later nothing is drawn.
        Do("wait 31");
        Assert.Null(GameObject.Find("text"));
        Do("wait 1");
        Assert.Empty(Engine.gui);
    }

    [Fact]
    public void MenuSwitchesTabsTogglesShopShowsCoinsOpensLinksAndQuits()
    {
        Open("game");
        PlayerPrefs.SetInt("money", 70);
        Do("wait 1", "click menu markeet", "click menu charss");
        Assert.Null(GameObject.Find("menuu"));
        Assert.Null(GameObject.Find("abilities"));
        Assert.NotNull(GameObject.Find("chars"));
        // The open tab's button has red 0.8 and the other has 0.5.
        Assert.Equal((0.8f, 0.5f), (Get<Image>("ch").color.r, Get<Image>("ab").color.r));
        Do("click menu abiliti");
        Assert.Null(GameObject.Find("chars"));
        Assert.NotNull(GameObject.Find("abilities"));
        Assert.Equal((0.5f, 0.8f), (Get<Image>("ch").color.r, Get<Image>("ab").color.r));
        Do("click menu markeet", "wait 1");
        Assert.Null(GameObject.Find("market"));
        Assert.Equal("70", TextOf("money"));
        string said = Do("click menu Vkontakte", "click menu achiev", "click menu leader");
        Assert.Contains("would open https://vk.example/example_studio", said);
        Assert.Contains("achievements screen", said);
        Assert.Contains("leaderboard screen", said);
        Do("click menu exit");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void PlayShowsRisingProgressThenOpensTheSavedCharactersScene()
    {
        Open("game");
        // The label steps from 33% to 66% one frame apart, and the next frame loads deku.
        Do("wait 1", "click menu play", "wait 2");
        Assert.Equal("33%", TextOf("load_text"));
        Do("wait 1");
        Assert.Equal("66%", TextOf("load_text"));
        Do("wait 1");
        Assert.Equal("deku", SceneManager.current);
        Assert.NotNull(GameObject.Find("Player"));
    }

    [Fact]
    public void UpgradePaysAndRaisesTheLevelAndUnownedCharactersStayHidden()
    {
        Open("game");
        PlayerPrefs.SetInt("money", 1000);
        PlayerPrefs.SetInt("kacchan", 1);
        Do("wait 1", "click menu markeet", "wait 1", "click deku upgrade", "wait 1");
        // Going from level 1 to 2 costs 100 of the 1000 coins, and the next price reads 200. The
        // first pip turns to red 0.086 while the second stays white.
        Assert.Equal(900, PlayerPrefs.GetInt("money"));
        Assert.Equal(("Lvl 2", "200"), (TextOf("deku_lvl"), TextOf("deku_price")));
        Assert.Equal((0.086f, 1f), (Get<Image>("deku_pip1").color.r, Get<Image>("deku_pip2").color.r));
        Assert.Null(GameObject.Find("uravity"));
        Assert.NotNull(GameObject.Find("kacchan"));
    }

    [Fact]
    public void UpgradeRefusesWithoutCoinsAndChargesNothingAtLevelFour()
    {
        Open("game");
        PlayerPrefs.SetInt("money", 50);
        Do("wait 1", "click menu markeet", "wait 1");
        Assert.Contains("gui не хватает монет", Do("click deku upgrade", "wait 1", "show"));
        // Nothing changes; with no saved key, GetInt falls back to the given 1.
        Assert.Equal((50, 1), (PlayerPrefs.GetInt("money"), PlayerPrefs.GetInt("deku_level", 1)));
        PlayerPrefs.SetInt("deku_level", 4);
        PlayerPrefs.SetInt("money", 1000);
        // Seventy frames let the last message fade, so show holds only the new one.
        Do("wait 70");
        Assert.Contains("gui Максимальный уровень!", Do("click deku upgrade", "wait 1", "show"));
        Assert.Equal((1000, 4), (PlayerPrefs.GetInt("money"), PlayerPrefs.GetInt("deku_level")));
        PlayerPrefs.SetInt("money", 0);
        Do("wait 70");
        string shown = Do("click deku upgrade", "wait 1", "show");
        // At level four the max-level message wins, even with zero coins.
        Assert.Contains("gui Максимальный уровень!", shown);
        Assert.DoesNotContain("монет", shown);
    }

    [Fact]
    public void BestScoreIsShownAndItsButtonsSayComingSoon()
    {
        Open("game");
        PlayerPrefs.SetInt("BestScore", 42);
        string shown = Do("wait 1", "click BestScore achievs", "click BestScore bards", "wait 1", "show");
        // Each of the two buttons puts up one COMING SOON box.
        Assert.Contains("text BestScore: BestScore:42", shown);
        Assert.Equal(2, Engine.gui.FindAll(g => g.StartsWith("COMING SOON")).Count);
    }
}
