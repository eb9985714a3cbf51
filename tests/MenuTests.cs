/*
 * Covers the title and menu scenes: choosing a car, the level grid's layout, colours, stars and
 * scrolling, opening levels with or without ads, the play and settings buttons, and the wipe of
 * saved progress. Buttons number levels from 1, while the current level and the scene index run
 * one higher, so level 1 is scene 2.
 */
using System.Linq;
using Heyzap;
using UnityEngine;
using Xunit;

/// <summary>The menu, the level grid, opening a level, play, settings and reset.</summary>
public class MenuTests : GameTest
{
    [Fact]
    public void DriveShowsTheLevelListForTheChosenCarAndCloseUndoesIt()
    {
        Scenes.Menu m = Scenes.LayMenu();
        Engine.Frame(0.1f);
        // After one frame the saved unlock marks read 1 for the first three cars and 0 for the
        // fourth.
        Assert.Equal(new[] { 1, 1, 1, 0 }, m.cars.CarList.Select(c => PlayerPrefs.GetInt(c.name)));

        // Picking position 1 of the car list chooses the Pickup.
        m.drive.GetComponent<onpressdrive>().carList.currentpos = 1;
        Click(m.drive);
        Assert.Equal("Pickup", staticVar.player_car.name);
        Assert.True(m.levelList.activeSelf);
        Assert.False(m.menu.activeSelf);

        Click(m.close);
        Assert.True(m.menu.activeSelf);
        Assert.False(m.levelList.activeSelf);
    }

    [Fact]
    public void TheGridPlacesNumberedButtonsFiveARowAndScrollsWithinItsHeight()
    {
        Application.LoadLevel(1);
        Scenes.Menu m = Scenes.LayMenu();
        Click(m.drive);
        Engine.Frame(0.1f);

        levellabel[] buttons = Scenes.Buttons();
        // There is one button for each level from 1 to maxLevel + 1.
        Assert.Equal(Enumerable.Range(1, staticVar.maxLevel + 1).Select(i => i.ToString()), buttons.Select(b => b.LevelLabel.text));
        // Columns are 120 apart and rows 110: button 14 is row 2, column 4, at x = -250 + 4 × 120
        // = 230 and y = 150 - 2 × 110 = -70.
        Assert.Equal(new Vector3(-250, 150, 0), buttons[0].transform.localPosition);
        Assert.Equal(new Vector3(230, 150, 0), buttons[4].transform.localPosition);
        Assert.Equal(new Vector3(-250, 40, 0), buttons[5].transform.localPosition);
        Assert.Equal(new Vector3(230, -70, 0), buttons[14].transform.localPosition);
        Assert.Equal("buttonyellow", Sprite(buttons[0]));
        Assert.Equal("rightlowstar", Sprite(buttons[1].stars[0]));

        GameObject grid = buttons[0].transform.parent.gameObject;
        // Drags move the grid up and down, clamped between 0 and the panel height of 330.
        Assert.Equal(330f, grid.GetComponent<scrolldirection>().PanelHeight);
        grid.SendMessage("OnDrag", new Vector2(0, 100));
        Assert.Equal(100f, grid.transform.localPosition.y);
        grid.SendMessage("OnDrag", new Vector2(0, 1000));
        Assert.Equal(330f, grid.transform.localPosition.y);
        grid.SendMessage("OnDrag", new Vector2(0, -1000));
        Assert.Equal(0f, grid.transform.localPosition.y);
    }

    [Fact]
    public void AButtonDrawsLockedUnlockedOrCompletedWithItsSavedStars()
    {
        Application.LoadLevel(2);
        staticVar.currentLevel = 2;
        staticVar.player_car = (GameObject)Resources.Load("cars/Sedan");
        // Levels 1 to 3 are done with one, two and three stars, and level 4 is marked 2, opened
        // but not done.
        for (int level = 1; level <= 3; level++)
        {
            PlayerPrefs.SetInt("Sedanlevel_" + level, 1);
            PlayerPrefs.SetInt("Sedanstar_" + level, level);
        }
        PlayerPrefs.SetInt("Sedanlevel_4", 2);
        GameObject list = Scenes.LevelList(Scenes.Make("Loading", active: false));
        list.SetActive(true);
        Engine.Frame(0.1f);

        levellabel[] b = Scenes.Buttons();
        string Stars(levellabel button) => string.Join(" ", button.stars.Select(s => Sprite(s) + "/" + s.GetComponent<UIWidget>().width));
        Assert.Equal("buttongreen", Sprite(b[0]));
        // Earned stars use a full sprite at width 100 and missing ones a low sprite at 38; green
        // marks a level as done, yellow as opened and grey as locked.
        Assert.Equal("starleft/100 lowstarcenter/38 leftlowstar/38", Stars(b[0]));
        Assert.Equal("starleft/100 starcenter/100 leftlowstar/38", Stars(b[1]));
        Assert.Equal("starleft/100 starcenter/100 starright/100", Stars(b[2]));
        Assert.Equal("buttonyellow", Sprite(b[3]));
        Assert.Equal("buttongrey", Sprite(b[4]));
        Assert.Equal("rightlowstar/38 lowstarcenter/38 leftlowstar/38", Stars(b[4]));

        // In level 4's scene, its own mark of 2 unlocks no other button.
        staticVar.currentLevel = 5;
        // Turning the list off and on makes the buttons draw again.
        list.SetActive(false);
        list.SetActive(true);
        Assert.Equal("buttongreen", Sprite(b[0]));
        Assert.Equal("buttongrey", Sprite(b[4]));
    }

    [Fact]
    public void OpeningALevelFromTheMenuLoadsItsSceneWithNoAd()
    {
        Application.LoadLevel(1);
        staticVar.currentLevel = 2;
        staticVar.crashCount = 3;
        Scenes.Menu m = Scenes.LayMenu();
        GameObject success = Scenes.Make("Success");
        success.tag = "success";
        HZInterstitialAd.Fetch();
        Click(m.drive);
        Engine.Frame(0.1f);

        // Level 3 has not been opened, so its button loads nothing: the scene stays 1 and the
        // loading screen stays hidden.
        Click(Scenes.Buttons()[2]);
        Assert.Equal(1, BuildIndex);
        Assert.False(m.loading.activeSelf);

        // From the menu scene no ad shows, even with one fetched and three crashes counted.
        string log = Log(() => Click(Scenes.Buttons()[0]));
        Assert.False(success.activeSelf);
        Assert.True(m.loading.activeSelf);
        Assert.Equal(0, staticVar.crashCount);
        Assert.Equal(2, staticVar.currentLevel);
        Assert.Equal(2, BuildIndex);
        Assert.Contains("Analytics LoadLevel {Level=1, Car=Sedan", log);
        Assert.DoesNotContain("HZInterstitialAd", log);
    }

    [Fact]
    public void TheNextLevelOpensFromALevelSceneAfterAFetchedAd()
    {
        Scenes.Level l = Level1();
        Click(l.ok);
        Engine.Frame(0.1f);
        HZInterstitialAd.Fetch();

        string log = Log(() => Click(Scenes.Buttons()[1]));
        // The ad must show before the level is logged and loaded.
        Assert.True(log.IndexOf("an ad shows") < log.IndexOf("Analytics LoadLevel {Level=2"));
        Assert.Equal(3, BuildIndex);
        Assert.Equal(3, staticVar.currentLevel);
        Assert.True(HZInterstitialAd.IsAvailable());
    }

    [Fact]
    public void PlayLoadsTheMenuAtOnceOrWhenAFetchedAdHides()
    {
        OnPressPlay play = Scenes.Make<OnPressPlay>("Play");
        play.Loading = Scenes.Make("Loading", active: false);
        // With no ad fetched, play shows loading and loads scene 1 at once, setting the current
        // level to 2.
        Click(play);
        Assert.True(play.Loading.activeSelf);
        Assert.Equal(2, staticVar.currentLevel);
        Assert.Equal(1, BuildIndex);

        Application.LoadLevel(0);
        play.Loading.SetActive(false);
        // With an ad fetched, play shows it and still loads the menu, and afterwards an ad is
        // available again.
        HZInterstitialAd.Fetch();
        string log = Log(() => Click(play));
        Assert.Contains("an ad shows", log);
        Assert.True(play.Loading.activeSelf);
        Assert.Equal(1, BuildIndex);
        Assert.True(HZInterstitialAd.IsAvailable());
    }

    [Fact]
    public void SettingsShowsAndHidesItsMenu()
    {
        onpresssettings settings = Scenes.Make<onpresssettings>("Settings");
        settings.mainMenu = Scenes.Make("SettingsMenu", active: false);
        Click(settings);
        Assert.True(settings.mainMenu.activeSelf);
        Click(settings);
        Assert.False(settings.mainMenu.activeSelf);
    }

    [Fact]
    public void TheDevStartWipesSavedProgress()
    {
        PlayerPrefs.SetInt("gold", 10);
        PlayerPrefs.SetInt("Sedanstar_1", 3);
        Scenes.Make<devstartgame>("DevStart");
        // One frame is enough for the dev start to wipe the saved gold and stars.
        Engine.Frame(0.1f);
        Assert.Equal(0, PlayerPrefs.GetInt("gold"));
        Assert.Equal(0, PlayerPrefs.GetInt("Sedanstar_1"));
    }
}
