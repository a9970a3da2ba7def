/*
 * Stand-in for the Unity engine, not the engine itself: components and assets that only hold
 * values (audio, particles, animation, sprites, materials, canvas groups), the scene, resource
 * and application services that the host fills, and the debug log.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object { }
    public class Sprite : Object { }
    public class Animator : Behaviour { }
    public class SpriteRenderer : Behaviour { }

    public class Material : Object
    {
        public Color color = new Color(1, 1, 1);
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f, pitch = 1f;

        /// <summary>The clip last played with PlayOneShot (nothing is heard).</summary>
        public AudioClip lastPlayed;

        public void PlayOneShot(AudioClip clip) => lastPlayed = clip;
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class ParticleSystem : Component
    {
        float rate = 10f;

        public EmissionModule emission => new EmissionModule(this);

        /// <summary>A handle onto the particle system: a write changes the live system.</summary>
        public struct EmissionModule
        {
            readonly ParticleSystem system;
            internal EmissionModule(ParticleSystem system) { this.system = system; }
            public float rateOverTime { get => system.rate; set => system.rate = value; }
        }
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1f;
    }

    public class CanvasRenderer : Component
    {
        float alpha = 1f;
        public void SetAlpha(float value) => alpha = value;
        public float GetAlpha() => alpha;
    }

    public static class Gizmos
    {
        public static Color color;
        public static void DrawLine(Vector3 from, Vector3 to) { }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();

        /// <summary>The host registers a prefab under a path.</summary>
        public static void Add(string path, Object asset) => registered[path] = asset;

        public static Object Load(string path) => registered.TryGetValue(path, out var asset) ? asset : null;
    }

    public static class Application
    {
        /// <summary>The host hears the addresses that the game opens.</summary>
        public static event Action<string> urlOpened;
        public static event Action quitting;

        public static void OpenURL(string url) => urlOpened?.Invoke(url);
        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);

        public static void Quit()
        {
            PlayerPrefs.Save();
            quitting?.Invoke();
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogException(Exception exception) => Console.Error.WriteLine(exception);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName);
    }
}
