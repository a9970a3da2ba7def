/*
 * Exercises a race end to end. Each fact starts one with Race and feeds Do a script of steps, then
 * asserts on Menu, Bike, PlayerPrefs and the shown ads. The steps are button handlers, key
 * presses, hits on tagged objects, ground or air contact, and waits in seconds. Crash and Again
 * chain several attempts inside one fact, so later checks see what earlier attempts left behind.
 * Coins live in PlayerPrefs under "highscore", so money-related facts seed it first and then read
 * back what a crash, finish, restart or skip paid or cost.
 */
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

/// <summary>The jobs of a race: start, riding, the level's objects, crashes, the finish and what follows.</summary>
public class RaceTests : GameTest
{
    /// <summary>
    /// GameObject.Find returns null when no active object has the name, which the removed-barrel
    /// check relies on.
    /// </summary>
    static GameObject Find(string name) => GameObject.Find(name);

    /// <summary>
    /// The 3 s wait covers the crash sequence: the crash fact shows the crashed screen is up only
    /// after 0.5 + 2.5 s.
    /// </summary>
    static void Crash() => Do("hit failobject", "wait 3");

    // After a start, a reload counts down at once: 2 s of loading and 3 of countdown.
    static void Again() => Do("PlayAgain", "wait 5.2");

    [Fact]
    public void Start_CountsDownThenFreesTheWheelsAndShowsTheGame()
    {
        // The false third argument leaves the race on its start screen, so the start button is
        // pressed before anything moves.
        Race(1, 1, false);
        Do("startbuttonfunction");
        Assert.Equal("3", Menu._LoadingLabel.text);
        Assert.False(Menu.startbtn.activeSelf || Menu.zoomcamerabtn.activeSelf);
        // The first wait is 1.05 s rather than 1 so the check lands just after the first tick; the
        // next two waits of 1 s then stay in step.
        Do("wait 1.05");
        Assert.Equal("2", Menu._LoadingLabel.text);
        Do("wait 1");
        Assert.Equal("1", Menu._LoadingLabel.text);
        // Both wheels stay frozen through the countdown and are freed only at GO.
        Assert.True(Bike.frontWheel.freezeRotation);
        Do("wait 1");
        Assert.Equal("GO", Menu._LoadingLabel.text);
        Assert.Equal(Menu._CountDownClip, Menu._SFXSource.lastPlayed);
        Assert.False(Bike.frontWheel.freezeRotation || Bike.rearWheel.freezeRotation);
        Assert.True(Menu._GameScreen1.activeSelf && Menu._GameScreen2.activeSelf && Menu.MiniMap.activeSelf);
        Assert.False(Menu._LoadScreen.activeSelf);
        // During play only a bottom banner shows; crash, finish and pause swap it for top-left and
        // top-right banners.
        Assert.Equal(new[] { AdPosition.Bottom }, BannerView.Showing.Select(b => b.Position));
    }

    [Fact]
    public void CameraView_PansBetweenStartAndFlagThenFollowsAgain()
    {
        Race(1, 1, false);
        var camera = Menu.playercamera.transform;
        Do("camerazoomfunctionOn", "wait 0.6");
        Assert.True(Menu.zoomcamerabtnOff.activeSelf && !Menu.startbtn.activeSelf);
        Assert.True(MenuManager.zoom);
        // Each drag moves the camera 25/30 units: two right drags give 50/30 ≈ 1.667. Three left
        // drags would reach -25/30, but the position stops at 0, the start.
        Do("drag right", "drag right");
        Assert.Equal(50f / 30, camera.position.x, 3);
        Do("drag left", "drag left", "drag left");
        Assert.Equal(0f, camera.position.x, 3);
        // A click pans 100/60 ≈ 1.667 from the start. From x = 150, past the flag, a click pulls
        // the camera back to 100, so panning is held between 0 and 100.
        Do("click");
        Assert.Equal(100f / 60, camera.position.x, 3);
        camera.position = new Vector3(150, 0, 0);
        Do("click");
        Assert.Equal(100f, camera.position.x, 3);

        // Leaving the view mode puts the camera back at its follow position (0, 3.5, -10) and
        // brings back the start and view buttons.
        Do("camerazoomfunctionOff");
        Assert.True(Menu.startbtn.activeSelf && Menu.zoomcamerabtn.activeSelf && !Menu.zoomcamerabtnOff.activeSelf);
        Assert.Equal(new Vector3(0, 3.5f, -10), camera.position);
    }

    [Fact]
    public void Ride_ButtonsAndKeysDriveTheBike()
    {
        Race();
        // Two seconds of throttle on the ground take the rear spin to its cap of 60, negative on
        // z. Boost raises that cap to 90.
        Do("ground", "AccelerateStart", "wait 2");
        Assert.Equal(-60f, Bike.rearWheel.angularVelocity.z, 3);
        Assert.Equal(1f, Bike._ThrottleAudio.volume);
        Assert.InRange(Bike._ThrottleAudio.pitch, 1.1f, 1.5f);
        Assert.Equal(20f, Bike.exhaustParticle.emission.rateOverTime);
        // Releasing the throttle drops the engine sound to idle (volume 0.5, pitch 1) and the
        // exhaust to 1 particle per second.
        Do("AccelerateStop", "wait 1");
        Assert.Equal(0.5f, Bike._ThrottleAudio.volume);
        Assert.Equal(1f, Bike._ThrottleAudio.pitch);
        Assert.Equal(1f, Bike.exhaustParticle.emission.rateOverTime);

        // A letter key and an arrow key share each control flag. The flag must be set while the
        // key is down and cleared on key up, and the key name is the assertion message.
        foreach (var (key, flag) in new (string, System.Func<bool>)[] { ("W", () => Bike.accelerate), ("UpArrow", () => Bike.accelerate), ("S", () => Bike.brake), ("DownArrow", () => Bike.brake), ("A", () => Bike.left), ("LeftArrow", () => Bike.left), ("D", () => Bike.right), ("RightArrow", () => Bike.right) })
        {
            Do("key " + key + " down");
            Assert.True(flag(), key);
            Do("key " + key + " up");
            Assert.False(flag(), key);
        }

        Do("ground");
        Assert.True(Menu._IsOnGround);
        Do("air");
        Assert.False(Menu._IsOnGround);
    }

    [Fact]
    public void Ride_RearDriveHalvesWithTheFrontWheelOffTheGround()
    {
        Race();
        Do("AccelerateStart");
        // The spin is read just before one fixed step, so only that step's change is compared. It
        // is -0.96 with ground contact and half of that, -0.48, in the air.
        foreach (var (contact, impulse) in new[] { ("air", -0.48f), ("ground", -0.96f) })
        {
            Do(contact);
            float spin = Bike.rearWheel.angularVelocity.z;
            Engine.Frame(Time.fixedDeltaTime);
            Assert.Equal(impulse, Bike.rearWheel.angularVelocity.z - spin, 4);
        }
    }

    [Fact]
    public void Ride_BrakeSolidBrakeAndLeaning()
    {
        Race();
        // After braking for 2 s the rear wheel spins at 30 to 31, positive, against the throttle
        // direction.
        Do("BrakeStart", "wait 2", "BrakeStop");
        Assert.InRange(Bike.rearWheel.angularVelocity.z, 30f, 31f);
        Do("SolidBrakeStart", "wait 0.1");
        Assert.True(Bike.rearWheel.freezeRotation);
        // Leaning left gives the body a positive z spin and leaning right a negative one.
        Do("SolidBrakeStop", "ground", "LeftStart", "wait 0.1", "LeftStop");
        Assert.True(Bike.body.angularVelocity.z > 0);
        Do("RightStart", "wait 1", "RightStop");
        Assert.True(Bike.body.angularVelocity.z < 0);
    }

    [Fact]
    public void Boost_RaisesTheSpinCapForTwoSeconds()
    {
        Race();
        // The boost sound plays at once and the rear cap becomes 90.
        Bike.Boost(1.5f);
        Assert.Equal(Menu._BoostClip, Menu._SFXSource.lastPlayed);
        Assert.Equal(90f, Bike.rearWheel.maxAngularVelocity);
        // At 1.9 s the wheel is still at the raised cap of -90. At 2.1 s both caps are back to 60
        // and the spin magnitude is clamped to 60.
        Do("ground", "AccelerateStart", "wait 1.9");
        Assert.Equal(-90f, Bike.rearWheel.angularVelocity.z, 3);
        Do("wait 0.2");
        Assert.Equal(60f, Bike.frontWheel.maxAngularVelocity);
        Assert.Equal(60f, Bike.rearWheel.angularVelocity.magnitude, 3);
    }

    [Fact]
    public void Hud_CountsTimeDistanceAndCoins()
    {
        Race();
        Do("wait 1.5");
        // The label reads minutes:seconds:hundredths, so 1.5 s of play must show 00:01:40 to
        // 00:01:59.
        Assert.Matches("^00:01:[45][0-9]$", Menu._TimeLabel.text);
        GameObject.FindGameObjectWithTag("Player").transform.position = new Vector3(40, 1, 0);
        Do("hit coin");
        // With the player moved to x = 40, the distance reads 100 - 40 = 60 m, so the finish sits
        // at x = 100.
        Assert.Equal("Distance To Finish: 60m", Menu._DistanceLabel.text);
        Assert.Equal("1", Menu.cointextgameplay.text);
    }

    [Fact]
    public void LevelObjects_ReactToTheBike()
    {
        Race();
        Do("hit coin");
        Assert.Equal(1, BodyTrigger.count);
        // A collected coin turns off its collider and sprite but keeps its AudioSource enabled. It
        // also spawns a CoinEffect clone under coinAnchor and counts in BodyTrigger.count.
        Assert.False(Find("coin1").GetComponent<BoxCollider>().enabled || Find("coin1").GetComponent<SpriteRenderer>().enabled);
        Assert.True(Find("coin1").GetComponent<AudioSource>().enabled);
        Assert.Equal("CoinEffect(Clone)", Find("coinAnchor").transform.GetChild(0).name);

        // The tags chckpoint and checkpoint2 belong to Checkpoint35 and Checkpoint70. Each one hit
        // swaps its first child off, its second child on, and enables its sound.
        Do("hit chckpoint", "hit checkpoint2");
        foreach (var checkpoint in new[] { Find("Checkpoint35"), Find("Checkpoint70") })
        {
            Assert.False(checkpoint.transform.GetChild(0).gameObject.activeSelf);
            Assert.True(checkpoint.transform.GetChild(1).gameObject.activeSelf && checkpoint.GetComponent<AudioSource>().enabled);
        }

        Do("hit animationon", "hit rigidbodyon", "hit bomb", "hit destroyobject", "hit car", "wait 1");
        Assert.True(Find("ramp").GetComponent<Animator>().enabled);
        Assert.False(Find("crate").GetComponent<Rigidbody>().isKinematic);
        Assert.False(Find("bomb").transform.GetChild(0).gameObject.activeSelf);
        Assert.True(Find("bomb").transform.GetChild(1).gameObject.activeSelf);
        Assert.Null(Find("barrel"));
        // After 1 s the car has moved to z ≈ 10. Hitting finishcar then disables its moveforward
        // component.
        Assert.InRange(Find("car").transform.position.z, 9f, 11f);
        Do("hit finishcar");
        Assert.False(Find("car").GetComponent<moveforward>().enabled);

        Assert.False(Bike.crash);
        Do("hit failobject");
        Assert.True(Bike.crash);
    }

    [Fact]
    public void LevelObjects_GroundAndUntaggedObjectsCrashTheBike()
    {
        Race();
        // Hitting the ground body or an untagged object counts as a crash. Again reloads the race
        // between the two cases so the second crash starts from a fresh ride.
        Do("hit Ground");
        Assert.True(Bike.crashed);
        Again();
        Do("hit Untagged");
        Assert.True(Bike.crashed);
    }

    [Fact]
    public void Checkpoint_SavesItsNameAndTimeButNotAfterACrash()
    {
        Race();
        Do("wait 1");
        float time = Menu._LevelTimer;
        Do("hit chckpoint");
        // A checkpoint stores its object name under CheckPoint1 and the level timer at that moment
        // under CheckPointTime1.
        Assert.Equal("Checkpoint35", PlayerPrefs.GetString("CheckPoint1"));
        Assert.Equal(time, PlayerPrefs.GetFloat("CheckPointTime1"));

        // Once the bike has crashed, a later checkpoint hit leaves the saved one unchanged.
        Do("hit failobject", "hit checkpoint2");
        Assert.Equal("Checkpoint35", PlayerPrefs.GetString("CheckPoint1"));
    }

    [Fact]
    public void Crash_RagdollsThePaysCoinsAndShowsTheCrashedScreen()
    {
        PlayerPrefs.SetFloat("highscore", 100);
        Race();
        // Each coin pays 10: two coins give a bonus and total of 20, added to the 100 already held
        // for 120. The in-race coin count resets to 0.
        Do("hit coin", "hit coin", "hit failobject");
        Assert.All(Bike.rider.GetComponentsInChildren<Rigidbody>(), part => Assert.False(part.isKinematic));
        Assert.True(Bike.flame.activeSelf);
        Assert.False(Bike.bikebody.activeSelf || Bike.bikeffork.activeSelf || Bike.bikerfork.activeSelf);
        Assert.Equal(0f, Bike._ThrottleAudio.volume);
        Assert.Equal(120, PlayerPrefs.GetFloat("highscore"));
        Assert.Equal("20", Menu.failpanelBonus.text);
        Assert.Equal("20", Menu.failpanelTotalCoins.text);
        Assert.Equal("0", Menu.cointextgameplay.text);
        Do("wait 0.5");
        // Half a second after the crash, time runs in slow motion, between 0.3 and 0.8. The
        // crashed screen appears only after 3 s in all.
        Assert.InRange(Time.timeScale, 0.3f, 0.8f);
        Assert.False(Menu._CrashedScreen.activeSelf);
        Do("wait 2.5");
        Assert.True(Menu._CrashedScreen.activeSelf && Menu._CrashedSubScreen.activeSelf);
        Assert.Equal("120", Menu.cointextStoreFail.text);
        Assert.Equal(new[] { AdPosition.TopLeft, AdPosition.TopRight }, BannerView.Showing.Select(b => b.Position));
    }

    [Fact]
    public void Crash_ShowsAnInterstitialEverySecondCrash()
    {
        // The ad counter is read after Race, so only the crashes in this fact are compared: the
        // first adds nothing, the second adds one, the third nothing.
        Race();
        int shown = InterstitialAd.ShownCount;
        Crash();
        Assert.Equal(shown, InterstitialAd.ShownCount);
        Again();
        Crash();
        Assert.Equal(shown + 1, InterstitialAd.ShownCount);
        Again();
        Crash();
        Assert.Equal(shown + 1, InterstitialAd.ShownCount);
    }

    [Fact]
    public void Finish_FreezesTheBikeThenPaysAndUnlocksTheNextLevel()
    {
        PlayerPrefs.SetFloat("highscore", 1000);
        Race();
        int shown = InterstitialAd.ShownCount;
        Do("hit coin", "hit coin", "hit coin", "hit Finish");
        Assert.True(Bike.body.isKinematic && !Bike.isControllable);
        Assert.Equal(Menu._WinClip, Menu._SFXSource.lastPlayed);
        Assert.True(Menu.victoryeffects.activeSelf);
        Do("wait 2.6");
        // The panel reads time bonus 150, score 100 with no crash, and a coin bonus of 30 for 3
        // coins × 10. That gives a total score of 150 + 100 = 250 and total coins of 250 + 30 =
        // 280, and 1000 + 280 = 1280 coins held.
        Assert.Equal(new[] { "150", "100", "30", "250", "280" }, new[] { Menu.winpaneltime, Menu.winpanelscore, Menu.winpanelBonus, Menu.winpanelTotalScore, Menu.winpanelTotalCoins }.Select(t => t.text));
        Assert.Equal(1280, PlayerPrefs.GetFloat("highscore"));
        Assert.Equal("1280", Menu.cointextStoreComplete.text);
        Assert.Equal(2, PlayerPrefs.GetInt("levelMax"));
        Assert.Equal(9, PlayerPrefs.GetInt("levelMax1"));
        Assert.Equal(Menu._LevelTimer, PlayerPrefs.GetFloat("best1"));
        Assert.Equal(Menu._TimeLabel.text, Menu._WinLabel.text);
        Assert.True(Menu._WinScreen.activeSelf && !Menu._GameScreen2.activeSelf && !Menu.victoryeffects.activeSelf);
        Assert.Equal(shown + 1, InterstitialAd.ShownCount);
        Assert.Equal(new[] { AdPosition.TopLeft, AdPosition.TopRight }, BannerView.Showing.Select(b => b.Position));

        // A second run finishes at least 1 s later than the first, and the stored best time stays
        // the faster one.
        float best = Menu._LevelTimer;
        Again();
        Do("wait 1", "hit Finish", "wait 2.6");
        Assert.Equal(best, PlayerPrefs.GetFloat("best1"));
    }

    [Fact]
    public void FinishBonus_ByTime()
    {
        Race();
        // The Select is lazy: each Again, timer set and finish runs only when ToArray enumerates,
        // one value after another. A 45 s finish gives a time bonus of 100 and a 61 s finish gives
        // 0.
        var bonuses = new[] { 45f, 61f }.Select(t => { Again(); Menu._LevelTimer = t; Do("hit Finish", "wait 2.6"); return Menu.winpaneltime.text; });
        Assert.Equal(new[] { "100", "0" }, bonuses.ToArray());
    }

    [Fact]
    public void FinishBonus_ByCrashes()
    {
        Race();
        // Also lazy: iteration n crashes n times, reloading after each crash, then finishes and
        // reloads. The scores read 70, 50 and 30, against 100 with no crash in the finish fact.
        var bonuses = Enumerable.Range(1, 3).Select(crashes =>
        {
            for (int i = 0; i < crashes; i++)
            {
                Crash();
                Again();
            }
            Do("hit Finish", "wait 2.6");
            Again();
            return Menu.winpanelscore.text;
        });
        Assert.Equal(new[] { "70", "50", "30" }, bonuses.ToArray());
    }

    [Fact]
    public void NextLevel_LoadsItAndSwitchesTheWorldAtANewMode()
    {
        PlayerPrefs.SetInt("levelMax", 8);
        Race(1, 8);
        Do("hit Finish", "wait 2.6", "LoadNextLevelButtonPress", "wait 2.1");
        // Level 9 is labelled L 1 and swaps the desert scenery for the night one. It waits at the
        // start button.
        Assert.Equal("L 1", Menu._LevelLabel.text);
        Assert.Equal(9, Menu._LevelNumber);
        Assert.NotNull(GameObject.Find("Level9(Clone)"));
        Assert.True(Menu.night.activeSelf && Menu.nightsky.activeSelf && !Menu.desert.activeSelf);
        Assert.True(Menu.startbtn.activeSelf);

        Do("startbuttonfunction", "wait 3.1", "hit Finish", "wait 2.6");
        // Finishing level 9 raises levelMax1 to 10 while levelMax stays at 9.
        Assert.Equal(10, PlayerPrefs.GetInt("levelMax1"));
        Assert.Equal(9, PlayerPrefs.GetInt("levelMax"));
        Do("LoadNextLevel", "wait 2.1");
        Assert.Equal(10, Menu._LevelNumber);
    }

    [Fact]
    public void NextLevel_AfterTheLastGoesBackToSelect()
    {
        // With the fifth set's levelMax4 seeded, finishing level 8 there and pressing next returns
        // to car select and removes the player.
        PlayerPrefs.SetInt("levelMax4", 40);
        Race(5, 8);
        Do("hit Finish", "wait 2.6", "LoadNextLevel");
        Assert.True(Menu._CarSelect.activeSelf);
        Assert.Null(GameObject.FindGameObjectWithTag("Player"));
    }

    [Fact]
    public void Restart_BuysTheWayBackToTheCheckpoint()
    {
        PlayerPrefs.SetFloat("highscore", 500);
        Race();
        // Restarting after a crash with a saved checkpoint costs 300 coins (500 → 200). The player
        // returns to (35, 2, 0) and the timer to the saved checkpoint time.
        Do("wait 1", "hit chckpoint", "hit failobject", "wait 3", "Restart", "wait 2.1");
        Assert.Equal(200, PlayerPrefs.GetFloat("highscore"));
        Assert.Equal(new Vector3(35, 2, 0), GameObject.FindGameObjectWithTag("Player").transform.position);
        Assert.Equal(PlayerPrefs.GetFloat("CheckPointTime1"), Menu._LevelTimer);

        // A full course restart deletes the checkpoint keys and puts the player at the start, (0,
        // 1, 0).
        Do("wait 3.1", "RestartCourse", "wait 2.1");
        Assert.False(PlayerPrefs.HasKey("CheckPoint1"));
        Assert.Equal(new Vector3(0, 1, 0), GameObject.FindGameObjectWithTag("Player").transform.position);
    }

    [Fact]
    public void Restart_WithoutCheckpointOrCoinsOpensTheCoinPanel()
    {
        PlayerPrefs.SetFloat("highscore", 299);
        Race();
        // With 299 coins, one short of the 300 a checkpoint restart costs, the R key and the
        // Restart button each open the coin panel and charge nothing. Closing the panel after a
        // crash brings back the crashed sub-screen.
        Do("key R down", "key R up");
        Assert.True(Menu.Coinpurchasepanel.activeSelf);
        Do("Coinpurchasepanelclose", "hit chckpoint", "hit failobject", "wait 3", "Restart");
        Assert.True(Menu.Coinpurchasepanel.activeSelf);
        Assert.False(Menu._CrashedSubScreen.activeSelf);
        Assert.Equal(299, PlayerPrefs.GetFloat("highscore"));
        Do("Coinpurchasepanelclose");
        Assert.False(Menu.Coinpurchasepanel.activeSelf);
        Assert.True(Menu._CrashedSubScreen.activeSelf);
    }

    [Fact]
    public void Restart_HeldASecondRestartsTheCourse()
    {
        PlayerPrefs.SetFloat("highscore", 1000);
        Race();
        // A short press with a checkpoint saved is a checkpoint restart: it costs 300 and puts the
        // player at x = 35.
        Do("hit chckpoint", "RestartButtonStart", "RestartButtonEnd", "wait 2.1");
        Assert.Equal(700, PlayerPrefs.GetFloat("highscore"));
        Assert.Equal(35, GameObject.FindGameObjectWithTag("Player").transform.position.x);

        // Holding the button 1.1 s clears the checkpoint before release. The release then restarts
        // the course at x = 0 with no charge and no coin panel.
        Do("wait 3.1", "RestartButtonStart", "wait 1.1");
        Assert.False(PlayerPrefs.HasKey("CheckPoint1"));
        Do("wait 2.1", "RestartButtonEnd");
        Assert.Equal(0, GameObject.FindGameObjectWithTag("Player").transform.position.x);
        Assert.False(Menu.Coinpurchasepanel.activeSelf);
        Assert.Equal(700, PlayerPrefs.GetFloat("highscore"));
    }

    [Fact]
    public void SkipLevel_BuysTheNextLevelOrOpensTheCoinPanel()
    {
        PlayerPrefs.SetFloat("highscore", 2500);
        Race();
        // Skipping costs 2000 coins (2500 → 500) and unlocks and loads level 2. With 500 left, a
        // second skip only opens the coin panel.
        Do("SkipLevelpress", "wait 2.1");
        Assert.Equal(500, PlayerPrefs.GetFloat("highscore"));
        Assert.Equal(2, PlayerPrefs.GetInt("levelMax"));
        Assert.Equal("L 2", Menu._LevelLabel.text);

        Do("SkipLevelpress");
        Assert.True(Menu.Coinpurchasepanel.activeSelf);
        Assert.Equal(2, Menu._LevelNumber);
        Assert.Equal(500, PlayerPrefs.GetFloat("highscore"));
    }

    [Fact]
    public void Pause_StopsTimeAndResumesByButtonOrEscape()
    {
        Race();
        int shown = InterstitialAd.ShownCount;
        // Pausing sets the time scale to 0, shows one interstitial and the top banners, and
        // freezes the time label through a 1 s wait.
        Do("PausePressed");
        Assert.True(Menu._PausedScreen.activeSelf && !Menu._GameScreen2.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(shown + 1, InterstitialAd.ShownCount);
        Assert.Equal(new[] { AdPosition.TopLeft, AdPosition.TopRight }, BannerView.Showing.Select(b => b.Position));
        string time = Menu._TimeLabel.text;
        Do("wait 1");
        Assert.Equal(time, Menu._TimeLabel.text);

        Do("PausePressed");
        Assert.False(Menu._PausedScreen.activeSelf);
        Assert.True(Menu._GameScreen1.activeSelf && Menu._GameScreen2.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(new[] { AdPosition.Bottom }, BannerView.Showing.Select(b => b.Position));

        // Escape toggles the same pause as the button, and resuming restores a time scale of 1.
        Do("key Escape down", "key Escape up");
        Assert.True(Menu._PausedScreen.activeSelf);
        Do("key Escape down", "key Escape up");
        Assert.False(Menu._PausedScreen.activeSelf);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void SceneScripts_MaterialCameraCollisionSoundsAndFinishButton()
    {
        Race();
        // The stunt material color differs between the first mode and mode2, checked after leaving
        // for home and reloading at mode2.
        Assert.Equal((Color)new Color32(191, 99, 35, 255), Menu.stuntMat.color);
        Assert.Equal(new Vector3(0, 3.5f, -10), Menu.playercamera.transform.position);

        Do("ground");
        // A ground contact plays one of the clips in that object's PlaySoundOnCollision list.
        Assert.Contains(Find("ground").GetComponent<AudioSource>().lastPlayed, Find("ground").GetComponent<PlaySoundOnCollision>()._AudioToPlay);

        Do("hit failobject");
        // After a crash the camera stops following: moving the player to x = 50 leaves it at (0,
        // 3.5, -10).
        GameObject.FindGameObjectWithTag("Player").transform.position = new Vector3(50, 1, 0);
        Do("wait 0.1");
        Assert.Equal(new Vector3(0, 3.5f, -10), Menu.playercamera.transform.position);

        Do("home", "play", "Carplay", "mode2", "wait 0.2", "level 1", "wait 2.1");
        Assert.Equal((Color)new Color32(137, 137, 137, 255), Menu.stuntMat.color);
        // Finishing right after finishbtn leaves the victory effects off.
        Do("finishbtn", "hit Finish");
        Assert.False(Menu.victoryeffects.activeSelf);
    }
}
