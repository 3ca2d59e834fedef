// Stand-in for the Unity engine: application, screen, camera, debug log, assets, renderers, audio, animation events, attributes.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }
    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

    public static class Application
    {
        /// <summary>
        /// The platform is always Android here, whatever machine runs the code.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static string persistentDataPath
        {
            get
            {
                string p = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                return string.IsNullOrEmpty(p) ? Path.GetFullPath("persistent") : p;
            }
        }
        public static NetworkReachability internetReachability =>
            Host.InternetReachable ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
    }

    public static class Screen
    {
        /// <summary>
        /// The screen size is fixed at 1024 by 576 instead of the real display.
        /// </summary>
        public static int width => 1024;
        public static int height => 576;
    }

    public static class Debug
    {
        public static void Log(object message) => Host.Log.WriteLine("[log] " + message);
        /// <summary>
        /// Warnings and errors are written with the same "[log]" prefix as plain messages, so their
        /// severity is lost, unlike Unity.
        /// </summary>
        public static void LogWarning(object message) => Log(message);
        public static void LogError(object message) => Log(message);
        public static void LogException(Exception e)
        {
            Host.Exceptions.Add(e);
            Host.Log.WriteLine("[exception] " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim());
        }
    }

    public sealed class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5f;
        public static Camera main
        {
            // Any enabled camera on a live object qualifies. Unity only returns an enabled camera
            // tagged "MainCamera".
            get { foreach (var c in Host.cameras) if (!c.destroyed && c.enabled && c.go.live) return c; return null; }
        }
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            float h = orthographicSize, w = h * Screen.width / Screen.height;
            // The camera is treated as orthographic and unrotated, using only its position and
            // orthographicSize, not Unity's full projection.
            return new Vector3((p.x - c.x) / (2 * w) * Screen.width + Screen.width / 2f, (p.y - c.y) / (2 * h) * Screen.height + Screen.height / 2f, p.z - c.z);
        }
    }

    public class TextAsset : Object
    {
        [SerializeField] string m_Text;
        public TextAsset() { }
        public TextAsset(string text) { m_Text = text; }
        public string text => m_Text;
    }

    public class Texture : Object
    {
        public virtual int width => 0;
        public virtual int height => 0;
    }

    public enum TextureFormat { ARGB32 = 5, RGBA32 = 4 }

    public sealed class Texture2D : Texture
    {
        readonly int w, h;
        Color[] pixels;
        public Texture2D(int width, int height) { w = width; h = height; pixels = new Color[w * h]; for (int i = 0; i < pixels.Length; i++) pixels[i] = Color.white; }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height) { }
        public override int width => w;
        public override int height => h;
        public Color[] GetPixels() => (Color[])pixels.Clone();
        public void SetPixels(Color[] colors) { pixels = (Color[])colors.Clone(); }
        public void Apply() { }
    }

    public sealed class Sprite : Object
    {
        Texture2D tex;
        public Sprite() { }
        public Texture2D texture => tex ??= new Texture2D(2, 2) { name = name };
        public Rect rect => new Rect(0, 0, texture.width, texture.height);
        /// <summary>
        /// The rect and pivot are ignored, so rect always spans the whole texture.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { tex = texture, name = texture?.name ?? "" };
    }

    public class Material : Object
    {
        public Texture mainTexture { get; set; }
    }

    public sealed class Mesh : Object { }
    public sealed class AudioClip : Object { }

    public sealed class AudioSource : Behaviour
    {
        [NonSerialized] bool playing;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public bool isPlaying => playing;
        /// <summary>
        /// Play only raises a flag that stays set until Stop, so a clip that does not loop never
        /// ends on its own, unlike Unity.
        /// </summary>
        public void Play() { playing = clip != null; }
        public void Stop() { playing = false; }
        public void PlayOneShot(AudioClip clip) { LastOneShot = clip; }
        /// <summary>Stand-in only: the last clip played as a one-shot, for the player's show.</summary>
        public AudioClip LastOneShot { get; private set; }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public sealed class SpriteRenderer : Renderer
    {
        [SerializeField] Sprite m_Sprite;
        public Sprite sprite { get => m_Sprite; set => m_Sprite = value; }
        public Color color { get; set; } = Color.white;
        public Vector2 size { get; set; } = Vector2.one;
    }

    public sealed class TrailRenderer : Renderer
    {
        public float time { get; set; } = 5f;
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
    }

    public sealed class Canvas : Behaviour
    {
        public bool overrideSorting { get; set; }
        public int sortingOrder { get; set; }
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
    }

    public sealed class CanvasRenderer : Component
    {
        public bool cull { get; set; }
        public void SetMesh(Mesh mesh) { }
    }

    public struct UIVertex
    {
        public Vector3 position;
        public Vector3 normal;
        public Color32 color;
        public Vector4 uv0, uv1;
        public static UIVertex simpleVert => new UIVertex { color = Color.white, normal = new Vector3(0, 0, -1) };
    }

    public sealed class Animation : Behaviour
    {
        [Serializable]
        internal class Event { public float time; public string method; public object arg; }
        [SerializeField] internal float length;
        [SerializeField] internal List<Event> events = new List<Event>();
        [NonSerialized] internal bool playing, pending;
        [NonSerialized] int armFrame, next;
        [NonSerialized] double start;

        public bool isPlaying => playing || pending;
        /// <summary>
        /// No clips are involved: Play always returns true and replays the events stored on the
        /// component.
        /// </summary>
        public bool Play() { Restart(); return true; }
        internal void Restart() { pending = true; playing = false; armFrame = Host.frame; }

        internal void Tick()
        {
            if (destroyed || !enabled || !go.live) return;
            if (pending && Host.frame > armFrame) { pending = false; playing = true; start = Host.time; next = 0; }
            if (!playing) return;
            double el = Host.time - start;
            while (playing && next < events.Count && events[next].time <= el + 1e-6)
            {
                var e = events[next++];
                Host.Guard(() => go.SendMessage(e.method, e.arg));
            }
            if (next >= events.Count && el + 1e-6 >= length) playing = false;
        }
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public abstract class PropertyAttribute : Attribute { }
    public sealed class RangeAttribute : PropertyAttribute
    {
        public readonly float min, max;
        public RangeAttribute(float min, float max) { this.min = min; this.max = max; }
    }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent) { }
        public RequireComponent(Type requiredComponent, Type requiredComponent2) { }
    }
    [AttributeUsage(AttributeTargets.Class)] public sealed class DisallowMultipleComponent : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
}
