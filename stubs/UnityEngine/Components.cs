// A plain stand-in for the Unity engine, so that the game's scripts can run here:
// the animator, renderer, light, camera and UI components, which hold their values and draw nothing.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Animator : Component
    {
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;

        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;

        public override string ToString() => string.Join(", ", bools.Select(b => b.Key + "=" + b.Value));
    }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1f, 1f, 1f);
    }

    public class Light : Component
    {
        public float intensity = 1f;
    }

    public class Camera : Component
    {
        /// <summary>The first active camera on an object tagged MainCamera.</summary>
        public static Camera main =>
            Engine.Active().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public float fillAmount = 1f;
    }
}
