/*
 * Starts the game and does the engine's part for a player at a console: loads the scene, reads
 * one command a line (a button press, a key, a touch, a contact, or time passing), runs a frame
 * and prints what the screen shows. End of input, or the game quitting, ends it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        bool quit = false;
        Application.quitting += () => quit = true;
        Application.urlOpened += url => Console.WriteLine("open " + url);
        Scene.Register();
        Engine.LoadScene("loading");
        Engine.Frame();
        Console.Write(View());
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            if (line.Trim() == "")
                continue;
            Console.WriteLine("> " + line);
            try
            {
                if (!Do(line))
                    Console.WriteLine("unknown command: " + line);
            }
            catch (Exception e)
            {
                Console.WriteLine("cannot do that now: " + (e.InnerException ?? e).Message);
            }
            Console.Write(View());
        }
        if (!quit)
            Application.Quit();
    }

    /// <summary>Carries out one command as a player would, then runs a frame; false for an unknown command.</summary>
    public static bool Do(string line)
    {
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (w[0])
        {
            case "wait":
                Engine.Run(float.Parse(w[1], CultureInfo.InvariantCulture));
                return true;
            case "level":
                GameObject.Find("Canvas").GetComponentsInChildren<LevelButtonScript>().Where(b => b.gameObject.activeInHierarchy).ElementAt(int.Parse(w[1]) - 1).LoadLevel();
                break;
            case "key":
                Input.SetKey(Enum.Parse<KeyCode>(w[1], true), w[2] == "down");
                break;
            case "drag":
                Input.touches = new[] { new Touch { phase = TouchPhase.Moved, position = new Vector2(Screen.width * (w[1] == "left" ? 0.25f : 0.75f), Screen.height / 2) } };
                Engine.Frame();
                Input.touches = new Touch[0];
                return true;
            case "click":
                Input.SetKey(KeyCode.Mouse0, true);
                Engine.Frame();
                Input.SetKey(KeyCode.Mouse0, false);
                break;
            case "hit":
                Engine.Trigger(Motorcycle_Controller.Instance.GetComponentInChildren<BodyTrigger>().gameObject, InLevel(w[1]));
                break;
            case "ground":
            case "air":
                Engine.Collide(Motorcycle_Controller.Instance.frontWheel.gameObject, InLevel("Ground"), w[0] == "ground");
                Engine.Collide(Motorcycle_Controller.Instance.rearWheel.gameObject, InLevel("Ground"), w[0] == "ground");
                break;
            default:
                var method = typeof(MenuManager).GetMethods().FirstOrDefault(m => m.Name == w[0] && m.GetParameters().Length == w.Length - 1);
                if (method == null)
                    return false;
                method.Invoke(MenuManager.Instance, w.Skip(1).Select(a => (object)int.Parse(a)).ToArray());
                break;
        }
        Engine.Frame();
        return true;
    }

    // The first object of the running level with that tag that can still be touched: active, its collider on.
    static GameObject InLevel(string tag)
        => GameObject.FindGameObjectWithTag("Level").GetComponentsInChildren<Collider>()
            .FirstOrDefault(c => c.tag == tag && c.enabled && c.gameObject.activeInHierarchy)?.gameObject
            ?? throw new ArgumentException("nothing tagged " + tag + " left to touch");

    /// <summary>What the screen shows: the active screens and panels, the texts on them, the world and the ads.</summary>
    public static string View()
    {
        var shown = new List<string>();
        var texts = new List<string>();
        Walk(GameObject.Find("Canvas").transform, shown, texts);
        var world = GameObject.Find("Environment").GetComponentsInChildren<Transform>().Skip(1).Where(t => t.gameObject.activeSelf);
        return "screen: " + string.Join(" ", shown) + "\n" + string.Concat(texts.Select(t => "  " + t + "\n"))
            + "world: " + string.Join(" ", world.Select(t => t.name)) + "; ads: " + string.Join(" ", BannerView.Showing.Select(b => b.Position)) + "\n";
    }

    static void Walk(Transform parent, List<string> shown, List<string> texts)
    {
        foreach (Transform child in parent)
        {
            if (!child.gameObject.activeSelf)
                continue;
            var button = child.GetComponent<LevelButtonScript>();
            var text = child.GetComponent<Text>();
            if (button)
                shown.Add(child.GetComponent<Image>().sprite == button.lockimg ? "[locked]" : "[" + child.GetComponentInChildren<Text>().text + "]");
            else if (text && text.text != "")
                texts.Add(child.name + ": " + text.text);
            else if (!text)
                shown.Add(child.name);
            if (!button)
                Walk(child, shown, texts);
        }
    }
}
