/*
 * The engine's part of starting the game: the scene that its scripts expect, built in code as the
 * engine would load it from the editor's scene file, with blank placeholders for the art. The
 * tests build the same scene.
 */
using System.Linq;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
    // Each line: a parent, then the objects inside it, each named after the MenuManager field it
    // fills. A leading '-' marks an object that starts inactive.
    static readonly string[] Layout =
    {
        "Canvas: _MainMenu -_CarSelect -_CarSelectsidePanel -_ModeSelect -_LevelSelect -_LevelSelect1 -_LevelSelect2"
            + " -_LevelSelect3 -_LevelSelect4 -_LoadScreen -startbtn -zoomcamerabtn -zoomcamerabtnOff -_GameScreen1"
            + " -_GameScreen2 _LevelLabel _TimeLabel _DistanceLabel -MiniMap -victoryeffects -_PausedScreen -_WinScreen"
            + " -_CrashedScreen -Coinpurchasepanel -cashfailpanel -Nonetpanel -exitpanel -settingpanel -_Overlay",
        "_MainMenu: soundon -soundoff",
        "settingpanel: soundon1 -soundoff1",
        "_CarSelect: selectbtn cointextStore -cointab",
        "_CarSelectsidePanel: biketab",
        "_LevelSelect: _LevelButtonsContainer",
        "_LevelSelect1: _LevelButtonsContainer1",
        "_LevelSelect2: _LevelButtonsContainer2",
        "_LevelSelect3: _LevelButtonsContainer3",
        "_LevelSelect4: _LevelButtonsContainer4",
        "_LoadScreen: _LoadingImage _LoadingLabel",
        "_GameScreen2: cointextgameplay",
        "_WinScreen: winpaneltime winpanelscore winpanelBonus winpanelTotalScore winpanelTotalCoins _WinLabel cointextStoreComplete",
        "_CrashedScreen: _CrashedSubScreen cointextStoreFail",
        "_CrashedSubScreen: failpanelBonus failpanelTotalCoins",
        "Environment: desert desertsky -night -nightsky -forest -city -snow",
    };

    public static void Register()
    {
        Engine.Scenes["loading"] = Build;
    }

    static void Build()
    {
        var named = new Dictionary<string, GameObject>();
        foreach (var line in Layout)
        {
            var parts = line.Split(':');
            if (!named.TryGetValue(parts[0], out var parent))
                named[parts[0]] = parent = new GameObject(parts[0]);
            foreach (var name in parts[1].Split(' ', System.StringSplitOptions.RemoveEmptyEntries))
                named[name.TrimStart('-')] = Child(parent, name.TrimStart('-'), !name.StartsWith("-"));
        }

        var menu = named["Canvas"].AddComponent<MenuManager>();
        foreach (var f in typeof(MenuManager).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (f.FieldType == typeof(AudioClip))
                f.SetValue(menu, new AudioClip { name = f.Name });
            else if (f.FieldType == typeof(Material))
                f.SetValue(menu, new Material { name = f.Name });
            else if (named.TryGetValue(f.Name, out var go))
                f.SetValue(menu, f.FieldType == typeof(Text) ? go.AddComponent<Text>() : f.FieldType == typeof(Image) ? go.AddComponent<Image>() : (object)go);
        }
        menu._GameScreen1.AddComponent<CanvasGroup>();
        menu._SFXSource = named["Canvas"].AddComponent<AudioSource>();
        menu._MusicAudioSource = named["Canvas"].AddComponent<AudioSource>();
        menu._MusicAudioSource.volume = 0f;
        menu._NumberLevels = 40;

        // The bike select: thirteen bike panels, and a lock on each but the first.
        menu.bikespanel = new GameObject[13];
        menu.bikelock = new GameObject[12];
        for (int i = 0; i < 13; i++)
        {
            menu.bikespanel[i] = Child(menu._CarSelect, "bikespanel" + i, i == 0);
            if (i > 0)
                menu.bikelock[i - 1] = Child(menu.bikespanel[i], "bikelock" + (i - 1));
        }

        new GameObject("ADManager").AddComponent<ADManager>();

        menu.playercamera = new GameObject("PlayerCamera");
        var follow = menu.playercamera.AddComponent<CameraController>();
        var free = menu.playercamera.AddComponent<CameraController1>();
        follow._PositionOffset = free._PositionOffset = new Vector3(0, 2, -10);
        follow._RotationOffset = free._RotationOffset = new Vector3(0, 1, 0);
        free.enabled = false;

        var button = Engine.Prefab(new GameObject("LevelButton"));
        var sprite = button.AddComponent<Image>().sprite = new Sprite { name = "unlocked" };
        Child(button, "Text").AddComponent<Text>();
        var script = button.AddComponent<LevelButtonScript>();
        script.unlockimg = sprite;
        script.lockimg = new Sprite { name = "locked" };
        menu._LevelButtonPrefab = button;

        var coinEffect = Engine.Prefab(new GameObject("CoinEffect"));
        coinEffect.AddComponent<ParticleSystem>();
        var bikes = Enumerable.Range(0, 13).Select(i => Bike("Bike" + i, coinEffect)).ToArray();
        menu._MotorCyclePrefab = menu._MotoPrefab = bikes[0];
        for (int i = 1; i < 13; i++)
            typeof(MenuManager).GetField("_MotoPrefab" + i).SetValue(menu, bikes[i]);

        for (int n = 1; n <= 40; n++)
            Resources.Add("Level" + n, Level("Level" + n, menu.stuntMat));
    }

    static GameObject Child(GameObject parent, string name, bool active = true, float x = 0, float y = 0)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        go.transform.localPosition = new Vector3(x, y, 0);
        go.SetActive(active);
        return go;
    }

    static GameObject Solid(GameObject parent, string name, string tag, float x, float y = 0)
    {
        var go = Child(parent, name, true, x, y);
        go.tag = tag;
        go.AddComponent<BoxCollider>();
        return go;
    }

    static Rigidbody Body(GameObject parent, string name, float x, float y)
    {
        return Solid(parent, name, "Untagged", x, y).AddComponent<Rigidbody>();
    }

    // A bike: the body with the trigger that meets the level, a ragdoll rider, forks and wheels.
    static GameObject Bike(string name, GameObject coinEffect)
    {
        var root = Engine.Prefab(new GameObject(name));
        root.tag = "Player";
        var bike = root.AddComponent<Motorcycle_Controller>();
        bike.body = Body(root, "body", 0, 0.5f);
        bike.bikebody = bike.body.gameObject;
        var trigger = Solid(bike.bikebody, "trigger", "Player", 0, 0.5f);
        trigger.AddComponent<BodyTrigger>();
        typeof(Motorcycle_Controller).GetField("BikeBodycoin", BindingFlags.NonPublic | BindingFlags.Instance)
            .SetValue(bike, Child(bike.bikebody, "coinAnchor").transform);
        bike.rider = Body(root, "rider", 0, 1.2f);
        foreach (var part in new[] { "head", "torso", "arms", "legs" })
            Body(bike.rider.gameObject, part, 0, 0);
        foreach (var part in bike.rider.GetComponentsInChildren<Rigidbody>())
            part.isKinematic = true;
        bike.frontFork = Body(root, "frontFork", 0.8f, 0.3f);
        bike.rearFork = Body(root, "rearFork", -0.8f, 0.3f);
        bike.bikeffork = bike.frontFork.gameObject;
        bike.bikerfork = bike.rearFork.gameObject;
        bike.frontWheel = Body(root, "frontWheel", 1, 0);
        bike.rearWheel = Body(root, "rearWheel", -1, 0);
        bike.frontWheel.gameObject.AddComponent<SendCollisionToParent>().isFront = true;
        bike.rearWheel.gameObject.AddComponent<SendCollisionToParent>();
        bike.flame = Child(root, "flame", false);
        bike.coineffect = coinEffect;
        bike.exhaustParticle = Child(root, "exhaust", true, -1, 0.3f).AddComponent<ParticleSystem>();
        bike._IdleAudio = Child(root, "idle").AddComponent<AudioSource>();
        bike._ThrottleAudio = Child(root, "throttle").AddComponent<AudioSource>();
        return root;
    }

    // A level: its start, a finish flag 100 m on, coins, two checkpoints and one object for each
    // other tag that the bike's trigger reacts to.
    static GameObject Level(string name, Material stuntMat)
    {
        var level = Engine.Prefab(new GameObject(name));
        level.tag = "Level";
        level.AddComponent<PlayButton>().stuntMat = stuntMat;
        Solid(level, "rock", "Untagged", 90);
        Child(level, "Start", true, 0, 1).AddComponent<StartController>();
        var ground = Solid(level, "ground", "Ground", 50, -1);
        ground.AddComponent<AudioSource>();
        ground.AddComponent<PlaySoundOnCollision>()._AudioToPlay = new[] { new AudioClip { name = "thud" }, new AudioClip { name = "clank" } };
        Solid(level, "flag", "Finish", 100);
        for (int i = 1; i <= 3; i++)
        {
            var coin = Solid(level, "coin" + i, "coin", 10 * i, 1);
            coin.AddComponent<AudioSource>().enabled = false;
            coin.AddComponent<SpriteRenderer>();
        }
        foreach (var (tag, x) in new[] { ("chckpoint", 35), ("checkpoint2", 70) })
        {
            var checkpoint = Solid(level, "Checkpoint" + x, tag, x);
            checkpoint.AddComponent<CheckPointController>();
            checkpoint.AddComponent<AudioSource>().enabled = false;
            Child(checkpoint, "redflag");
            Child(checkpoint, "greenflag", false);
        }
        Solid(level, "ramp", "animationon", 40).AddComponent<Animator>().enabled = false;
        Child(Solid(level, "crates", "rigidbodyon", 45), "crate").AddComponent<Rigidbody>().isKinematic = true;
        Solid(level, "car", "car", 55).AddComponent<moveforward>().enabled = false;
        Solid(level, "carstop", "finishcar", 65);
        Solid(level, "barrel", "destroyobject", 60);
        var bomb = Solid(level, "bomb", "bomb", 75);
        Child(bomb, "mine");
        Child(bomb, "blast", false);
        Solid(level, "spikes", "failobject", 80);
        return level;
    }
}
