/*
 * Runs the game's menus through the host's text commands and checks what each command leaves
 * behind: PlayerPrefs values, which panels are active, label texts, banner positions and ad
 * counts. Every test begins from GameTest's fresh launch with empty PlayerPrefs. Its "wait"
 * commands give timed steps such as fades and level loading the time they need before the
 * assertions read the state. The coin balance is the float pref "highscore", and the store also
 * works from the static MenuManager.coins. A bought bike is the int pref "u" plus the bike number
 * set to 1. InterstitialAd.ShownCount is static and is not reset between tests, so each test reads
 * it first and checks only the increase.
 */
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The jobs of the menus, the store and the level lists.</summary>
public class MenuTests : GameTest
{
    [Fact]
    public void Launch_SeedsLevelLocksKeepsSavedOnesAndFadesInMusic()
    {
        // A launch with empty prefs seeds each mode's level max with that mode's first level. The
        // modes lie eight levels apart: mode n starts at 8 × (n − 1) + 1, so the values are 1, 9,
        // 17, 25 and 33.
        Assert.Equal(new[] { 1, 9, 17, 25, 33 }, new[] { "levelMax", "levelMax1", "levelMax2", "levelMax3", "levelMax4" }.Select(PlayerPrefs.GetInt));
        Do("wait 1");
        // One second after launch, the music's fade-in has reached at least 0.5 but not more than
        // 0.52.
        Assert.InRange(Menu._MusicAudioSource.volume, 0.5f, 0.52f);
        Assert.Contains("screen: _MainMenu soundon\n", Program.View());

        // Going home relaunches the menu. The seeding must fill only keys that are not yet saved,
        // or this 5 would be reset to 1.
        PlayerPrefs.SetInt("levelMax", 5);
        Do("home");
        Assert.Equal(5, PlayerPrefs.GetInt("levelMax"));
    }

    [Fact]
    public void Play_ShowsBikeSelectWithTheBalance()
    {
        // The coin text shows the float balance without decimals: 1234 reads "1234".
        PlayerPrefs.SetFloat("highscore", 1234);
        Do("play");
        Assert.True(Menu._CarSelect.activeSelf && Menu._CarSelectsidePanel.activeSelf);
        Assert.Equal("1234", Menu.cointextStore.text);
        Assert.False(Menu.desert.activeSelf || Menu.desertsky.activeSelf || Menu.MiniMap.activeSelf);
    }

    [Fact]
    public void BrowseBikes_ShowsOnePanelAndTheLockUntilBought()
    {
        Do("play", "bikespanelfuntion 4");
        // Of the 13 bike panels, only the browsed one is active. Locks are indexed one below the
        // bike number: bike 4 uses bikelock[3], and bike 0 has no lock at all.
        Assert.Equal(new[] { 4 }, Enumerable.Range(0, 13).Where(i => Menu.bikespanel[i].activeSelf));
        Assert.True(Menu.bikelock[3].activeSelf);
        Assert.False(Menu.selectbtn.activeSelf);

        // The panel reads the "u" pref each time a bike is browsed, so setting the pref and
        // browsing again is enough to drop the lock and show the select button.
        PlayerPrefs.SetInt("u4", 1);
        Do("bikespanelfuntion 4");
        Assert.False(Menu.bikelock[3].activeSelf);
        Assert.True(Menu.selectbtn.activeSelf);

        Do("bikespanelfuntion 1", "bikespanelfuntion 0");
        Assert.True(Menu.selectbtn.activeSelf && Menu.bikespanel[0].activeSelf);
    }

    [Fact]
    public void BuyBike_UnlocksItAndTakesTheCoins()
    {
        PlayerPrefs.SetFloat("highscore", 1000);
        // Bike 1 costs 700, so a balance of 1000 leaves 300 in the pref and in the store text.
        Do("play", "bikespanelfuntion 1", "carunlock1");
        Assert.Equal(1, PlayerPrefs.GetInt("u1"));
        Assert.Equal(300, PlayerPrefs.GetFloat("highscore"));
        Assert.Equal("300", Menu.cointextStore.text);
        Assert.False(Menu.bikelock[0].activeSelf);
        Assert.True(Menu.selectbtn.activeSelf);

        // The coin tab hides the bike tab and its side panel; the store tab swaps them back.
        Do("inappTab");
        Assert.True(Menu.cointab.activeInHierarchy);
        Assert.False(Menu.biketab.activeSelf || Menu._CarSelectsidePanel.activeSelf);
        Do("storeTab");
        Assert.True(Menu.biketab.activeSelf && Menu._CarSelectsidePanel.activeSelf);
        Assert.False(Menu.cointab.activeSelf);
    }

    [Fact]
    public void BikePrices_EnoughCoinsBuyTooFewOpenTheCashPanel()
    {
        // The prices of bikes 1 to 12 in order; bike 0 is free.
        var prices = new[] { 700, 1500, 2000, 2500, 3500, 5000, 7000, 9000, 12000, 15000, 20000, 25000 };
        Do("play");
        for (int i = 1; i <= 12; i++)
        {
            // One coin short (699 for bike 1) opens the cash panel and leaves both the coins and
            // the "u" pref untouched.
            MenuManager.coins = prices[i - 1] - 1;
            Do("bikespanelfuntion " + i, "carunlock1");
            Assert.True(Menu.cashfailpanel.activeSelf, "bike " + i);
            Assert.Equal(0, PlayerPrefs.GetInt("u" + i));
            Assert.Equal(prices[i - 1] - 1, MenuManager.coins);
            Do("cashpanelclose");
            Assert.False(Menu.cashfailpanel.activeSelf);
            Assert.True(Menu._CarSelectsidePanel.activeSelf);

            // The exact price buys the bike, and the pref balance ends at 0. The purchase
            // therefore writes the static balance that remains back into "highscore".
            MenuManager.coins = prices[i - 1];
            Do("carunlock1");
            Assert.Equal(1, PlayerPrefs.GetInt("u" + i));
            Assert.Equal(0, PlayerPrefs.GetFloat("highscore"));
        }
    }

    [Fact]
    public void ChooseBike_RacesThatBikeAndTheBackButtonsReturn()
    {
        // Bike 2 is marked as bought so that Carplay accepts it and moves on to mode select.
        PlayerPrefs.SetInt("u2", 1);
        Do("play", "bikespanelfuntion 2", "Carplay");
        Assert.True(Menu._ModeSelect.activeSelf);
        Assert.False(Menu._CarSelect.activeSelf);
        Do("modeback");
        Assert.True(Menu._CarSelect.activeSelf && Menu._CarSelectsidePanel.activeSelf);
        Assert.False(Menu._ModeSelect.activeSelf);
        Do("Carback");
        Assert.True(Menu._MainMenu.activeSelf);
        Assert.False(Menu._CarSelect.activeSelf);

        // No bike is browsed this time, so the choice of bike 2 made before going back must
        // persist; the spawned player is a clone of Bike2.
        Do("play", "Carplay", "mode1", "wait 0.2", "level 1", "wait 2.1");
        Assert.Equal("Bike2(Clone)", GameObject.FindGameObjectWithTag("Player").name);
    }

    [Fact]
    public void ChooseMode_ShowsItsLevelsWorldAndColours()
    {
        int shown = InterstitialAd.ShownCount;
        Do("play", "Carplay", "mode3", "wait 0.2");
        Assert.True(Menu._LevelSelect2.activeSelf);
        // Mode 3 lists global level numbers 17 to 24, that is, eight levels starting at its seeded
        // max.
        Assert.Equal(Enumerable.Range(17, 8), Buttons().Select(b => b.LevelName));
        // Of the seven scenery objects, only the forest is active for mode 3, and only the mode 3
        // flag is set.
        Assert.Equal(new[] { "forest" }, new[] { Menu.desert, Menu.desertsky, Menu.night, Menu.nightsky, Menu.forest, Menu.city, Menu.snow }.Where(g => g.activeSelf).Select(g => g.name));
        Assert.True(MenuManager.lvlp3 && !MenuManager.lvlp1 && !MenuManager.lvlp2 && !MenuManager.lvlp4 && !MenuManager.lvlp5);
        // The expected colours are written as bytes and converted by dividing by 255, the same
        // conversion the material's colour is compared against.
        Assert.Equal((Color)new Color32(57, 101, 16, 255), Menu.stuntMat.color);
        Assert.Equal((Color)new Color32(131, 41, 0, 255), Menu.hurdleMat2.color);

        Do("levelback3");
        Assert.True(Menu._ModeSelect.activeSelf);
        Assert.False(Menu._LevelSelect2.activeSelf);
        // Leaving the level list shows exactly one interstitial.
        Assert.Equal(shown + 1, InterstitialAd.ShownCount);
    }

    [Fact]
    public void LevelButtons_ShowTheModesNumberUpToItsMaxAndLocksAbove()
    {
        PlayerPrefs.SetInt("levelMax", 3);
        Do("play", "Carplay", "mode1", "wait 0.2");
        // With a max of 3, buttons 1 to 3 show their numbers and the other five show as locked.
        Assert.Contains("[1] [2] [3] [locked] [locked] [locked] [locked] [locked]", Program.View());

        // A locked button does nothing, so no load screen opens until an unlocked one is pressed.
        Do("level 4");
        Assert.False(Menu._LoadScreen.activeSelf);
        Do("level 3");
        Assert.True(Menu._LoadScreen.activeSelf);
    }

    [Fact]
    public void LevelLocking_FollowsTheOpenModesOwnMax()
    {
        // The max for mode 1 does not matter here. Mode 4 reads "levelMax3", and 27 − 24 = 3 of
        // its levels are open. Their labels count within the mode ("1" to "3"), not globally (25
        // to 27).
        PlayerPrefs.SetInt("levelMax", 40);
        PlayerPrefs.SetInt("levelMax3", 27);
        Do("play", "Carplay", "mode4", "wait 0.2");
        Assert.Equal(new[] { "1", "2", "3" }, Buttons().Where(b => b.GetComponent<Image>().sprite != b.lockimg).Select(b => b.GetComponentInChildren<Text>().text));
    }

    [Fact]
    public void LoadLevel_BuildsItWithTheBikeAtStartAndItsLabels()
    {
        int shown = InterstitialAd.ShownCount;
        // Loading a level without starting it shows one interstitial.
        Race(1, 1, false);
        Assert.Equal(shown + 1, InterstitialAd.ShownCount);
        Assert.NotNull(GameObject.Find("Level1(Clone)"));
        // The bike is placed at the start point, one unit above the origin.
        Assert.Equal(new Vector3(0, 1, 0), GameObject.FindGameObjectWithTag("Player").transform.position);
        Assert.Equal("L 1", Menu._LevelLabel.text);
        Assert.Equal("00:00:00", Menu._TimeLabel.text);
        Assert.Equal("Distance To Finish: 100m", Menu._DistanceLabel.text);
        Assert.True(Menu.startbtn.activeSelf && Menu.zoomcamerabtn.activeSelf);

        // Play again removes the old level, so only one object tagged Level remains. It shows no
        // further interstitial, keeps the start button hidden and leaves the loading label reading
        // "3".
        Do("startbuttonfunction", "wait 3.1", "PlayAgain", "wait 2.1");
        Assert.Single(GameObject.FindGameObjectsWithTag("Level"));
        Assert.Equal(shown + 1, InterstitialAd.ShownCount);
        Assert.False(Menu.startbtn.activeSelf);
        Assert.Equal("3", Menu._LoadingLabel.text);
    }

    [Fact]
    public void Sound_TogglesTheListenerAndIcons()
    {
        Do("SoundButton");
        // Sound is switched through the global listener volume, 0 for off and 1 for on, and both
        // pairs of icons follow it.
        Assert.Equal(0f, AudioListener.volume);
        Assert.True(Menu.soundoff.activeSelf && Menu.soundoff1.activeSelf);
        Assert.False(Menu.soundon.activeSelf || Menu.soundon1.activeSelf);
        Do("SoundButton");
        Assert.Equal(1f, AudioListener.volume);
        Assert.True(Menu.soundon.activeSelf && Menu.soundon1.activeSelf);
    }

    [Fact]
    public void Menus_SettingsExitLinksHomeAndMainMenu()
    {
        Do("setting");
        Assert.True(Menu.settingpanel.activeSelf);
        Do("settingclose");
        Assert.True(Menu._MainMenu.activeSelf && !Menu.settingpanel.activeSelf);

        string opened = null;
        // The handler is added before the button is pressed, so the link that the button opens is
        // captured.
        Application.urlOpened += url => opened = url;
        Do("rate");
        Assert.StartsWith("https://play.google.com/", opened);
        Do("policy");
        Assert.Equal("https://privacy.example/privacy-policy.html", opened);

        // Opening the exit panel shows one interstitial; "no" returns to the main menu, and "yes"
        // raises Application.quitting.
        int shown = InterstitialAd.ShownCount;
        Do("exit");
        Assert.True(Menu.exitpanel.activeSelf && !Menu._MainMenu.activeSelf);
        Assert.Equal(shown + 1, InterstitialAd.ShownCount);
        Do("no");
        Assert.True(Menu._MainMenu.activeSelf && !Menu.exitpanel.activeSelf);
        bool quit = false;
        Application.quitting += () => quit = true;
        Do("yes");
        Assert.True(quit);

        Race();
        // Returning to the main menu from a race removes the player bike.
        Do("LoadMainMenu");
        Assert.True(Menu._MainMenu.activeSelf);
        Assert.Null(GameObject.FindGameObjectWithTag("Player"));
        var old = Menu;
        // Going home reloads the scene, which creates a new MenuManager instance that opens on the
        // main menu.
        Do("home");
        Assert.NotSame(old, Menu);
        Assert.True(Menu._MainMenu.activeSelf && !Menu._GameScreen2.activeSelf);
    }

    [Fact]
    public void FreeCoins_AWatchedVideoPays200()
    {
        PlayerPrefs.SetFloat("highscore", 50);
        Do("play", "inappTab", "WatchVedioPress");
        // Each watched video adds 200: 50 becomes 250, then 450. Both the store text and the fail
        // panel's text show the new balance.
        Assert.Equal(250, PlayerPrefs.GetFloat("highscore"));
        Assert.Contains("  cointextStore: 250\n", Program.View());
        Assert.Equal("250", Menu.cointextStoreFail.text);
        Do("WatchVedioPress");
        Assert.Equal(450, PlayerPrefs.GetFloat("highscore"));
    }

    [Fact]
    public void FreeCoins_WithNoVideoReadyOpenTheNoConnectionPanel()
    {
        // With no video to show, the no-connection panel opens and the balance stays at 0.
        RewardedAd.NoFill = true;
        Do("home", "play", "WatchVedioPress");
        Assert.True(Menu.Nonetpanel.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetFloat("highscore"));
        Do("NonetpanelClose");
        Assert.False(Menu.Nonetpanel.activeSelf);
    }

    [Fact]
    public void Ads_BannersShowAndHideWhereAskedAndInterstitialsReload()
    {
        var ads = ADManager.Instance;
        ads.ShowBannerSmart();
        ads.ShowBannerTopLeft();
        ads.ShowBannerTopRight();
        // Banners are listed in the order they were shown, each at the position its method names.
        Assert.Equal(new[] { AdPosition.Bottom, AdPosition.TopLeft, AdPosition.TopRight }, BannerView.Showing.Select(b => b.Position));
        ads.HideBannerSmart();
        // Hiding a banner removes only that banner and leaves the others showing.
        ads.HideBannerTopRight();
        Assert.Equal(new[] { AdPosition.TopLeft }, BannerView.Showing.Select(b => b.Position));
        ads.HideBannerTopLeft();
        Assert.Empty(BannerView.Showing);

        int shown = InterstitialAd.ShownCount;
        ads.ShowInterstitial();
        ads.GamePlay();
        ads.Exit();
        // ShowInterstitial, GamePlay and Exit each show one interstitial, 3 in all.
        Assert.Equal(shown + 3, InterstitialAd.ShownCount);
    }
}
