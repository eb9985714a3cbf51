/*
 * Tests the back key and exit flow, the Facebook share and invite rewards, and the offer wall's
 * gold messages, checking the logged service calls and the gold saved afterwards.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The back key and exit, Facebook, the offer wall.</summary>
public class ServiceTests : GameTest
{
    [Fact]
    public void BackAsksToExitOkayLoadsTheTitleAndQuitGameQuits()
    {
        Application.LoadLevel(3);
        onPressBack back = Scenes.Make<onPressBack>("Back");
        back.ExitAsk = Scenes.Make("ExitAsk", active: false);
        Scenes.Make<QuitGame>("Quit");
        Engine.Frame(0.1f);
        Assert.False(back.ExitAsk.activeSelf);
        Assert.False(Application.quitting);

        // Escape outside the title scene opens the exit question, and QuitGame quits on the same
        // key.
        Input.keyDown = KeyCode.Escape;
        Engine.Frame(0.1f);
        Assert.True(back.ExitAsk.activeSelf);
        Assert.True(Application.quitting);

        OkayExit okay = Scenes.Make<OkayExit>("Okay");
        okay.Loading = Scenes.Make("Loading", active: false);
        // Okay shows loading and loads scene 0.
        Click(okay);
        Assert.True(okay.Loading.activeSelf);
        Assert.Equal(0, BuildIndex);
    }

    [Fact]
    public void ShareAndInviteEarnGoldOnceTheSdkIsUp()
    {
        PlayerPrefs.SetInt("gold", 10);
        OnPressShare share = Scenes.Make<OnPressShare>("Share");
        share.Title = "Parking";
        share.Text = "Park it";
        share.FB_link = "https://example.com/parking";
        share.FB_image = "https://example.com/parking.png";
        OnTellFriends tell = Scenes.Make<OnTellFriends>("Tell");
        tell.FB_link = share.FB_link;
        tell.FB_image = share.FB_image;
        // Before initfb has run a frame, sharing pays nothing.
        Click(share);
        Assert.Equal(10, PlayerPrefs.GetInt("gold"));

        Scenes.Make<initfb>("FB");
        Engine.Frame(0.1f);
        // Sharing pays 2 gold (10 to 12) and inviting pays 5 (12 to 17).
        Assert.Contains("FB.FeedShare https://example.com/parking \"Parking\" \"Park it\" https://example.com/parking.png", Log(() => Click(share)));
        Assert.Equal(12, PlayerPrefs.GetInt("gold"));
        Click(tell);
        Assert.Equal(17, PlayerPrefs.GetInt("gold"));

        // An empty link makes building the Uri throw, and no gold is paid.
        share.FB_link = "";
        Assert.Throws<UriFormatException>(() => Click(share));
        Assert.Equal(17, PlayerPrefs.GetInt("gold"));
    }

    [Fact]
    public void TheLevelCompleteShareSharesTheTextOfTheWin()
    {
        Scenes.Level l = Level1();
        Scenes.Make<initfb>("FB");
        Engine.Frame(0.1f);
        l.success.Success();
        Assert.Contains("\"I have completed the level: 1. Get now Parking and play car parking game\"", Log(() => Click(l.success.shareButton)));
        // 292 is the 290 held after the win plus 2 for sharing.
        Assert.Equal(292, PlayerPrefs.GetInt("gold"));
    }

    [Fact]
    public void TheOfferWallOpensAndItsCoinMessagesAddGold()
    {
        onPressCoin coin = Scenes.Make<onPressCoin>("Coins");
        coin.wallClass = "com.example.OfferWall";
        coin.goldLabel = Scenes.Make<UILabel>("Gold");
        Assert.Contains("com.example.OfferWall.openWall", Log(() => Click(coin)));

        staticVar.gold = 10;
        // A "coin_" message adds its number, 10 + 25 = 35, which is saved and shown, while
        // "gems_5" adds nothing.
        coin.gameObject.SendMessage("sendEventStatus", "coin_25");
        Assert.Equal(35, staticVar.gold);
        Assert.Equal(35, PlayerPrefs.GetInt("gold"));
        Assert.Equal("35", coin.goldLabel.text);
        coin.gameObject.SendMessage("sendEventStatus", "gems_5");
        Assert.Equal(35, staticVar.gold);
    }
}
