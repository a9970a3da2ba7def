/*
 * Stand-in for the Unity engine, not the engine itself: the UI components that the game's
 * scripts use. They hold their values; nothing is drawn.
 */
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public CanvasRenderer canvasRenderer => GetComponent<CanvasRenderer>() ?? gameObject.AddComponent<CanvasRenderer>();

        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) => canvasRenderer.SetAlpha(alpha);
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class ScrollRect : Behaviour { }
}
