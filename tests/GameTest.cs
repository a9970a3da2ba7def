using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

// The scripts keep static state (MenuManager.Instance, BodyTrigger.count, the mode flags): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game as the host does, from an empty PlayerPrefs, and plays it through the host's commands.</summary>
public abstract class GameTest
{
    protected GameTest()
    {
        PlayerPrefs.DeleteAll();
        RewardedAd.NoFill = false;
        BannerView.Showing.Clear();
        Scene.Register();
        Engine.LoadScene("loading");
        Engine.Frame();
    }

    protected static MenuManager Menu => MenuManager.Instance;
    protected static Motorcycle_Controller Bike => Motorcycle_Controller.Instance;

    protected static void Do(params string[] commands)
    {
        foreach (var command in commands)
            Assert.True(Program.Do(command), command);
    }

    /// <summary>Bike select, mode select, the level list, a level loaded and, unless told not to, started.</summary>
    protected static void Race(int mode = 1, int button = 1, bool start = true)
    {
        Do("play", "Carplay", "mode" + mode, "wait 0.2", "level " + button, "wait 2.1");
        if (start)
            Do("startbuttonfunction", "wait 3.1");
    }

    protected static LevelButtonScript[] Buttons()
        => Menu.GetComponentsInChildren<LevelButtonScript>().Where(b => b.gameObject.activeInHierarchy).ToArray();
}
