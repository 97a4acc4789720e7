// Stand-in for the Unity engine (not Unity's code): screen, camera, pictures and renderers. Nothing is
// drawn: renderers keep what is set on them (sprite, colour, order), the camera maps screen to world.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public struct Resolution
    {
        public int width, height, refreshRate;
        public override string ToString() { return width + " x " + height + " @ " + refreshRate + "Hz"; }
    }

    public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }
    public enum FullScreenMode { ExclusiveFullScreen = 0, FullScreenWindow = 1, MaximizedWindow = 2, Windowed = 3 }

    public static class Screen
    {
        /// <summary>
        /// These three modes are fixed here. Unity lists the modes the monitor actually supports.
        /// </summary>
        static Resolution[] modes = {
            new Resolution { width = 1280, height = 720, refreshRate = 60 },
            new Resolution { width = 1600, height = 900, refreshRate = 60 },
            new Resolution { width = 1920, height = 1080, refreshRate = 60 } };
        static int w = 1920, h = 1080;
        static bool full = true;
        public static int width { get { restore(); return w; } }
        public static int height { get { restore(); return h; } }
        public static bool fullScreen { get { restore(); return full; } set { SetResolution(width, height, value); } }
        public static int sleepTimeout = SleepTimeout.SystemSetting;
        public static Resolution[] resolutions { get { return (Resolution[])modes.Clone(); } }
        /// <summary>
        /// The refresh rate is always 60, and windowed mode reports the window size. In windowed
        /// mode, Unity reports the desktop's resolution instead.
        /// </summary>
        public static Resolution currentResolution { get { restore(); return new Resolution { width = w, height = h, refreshRate = 60 }; } }
        public static void SetResolution(int width, int height, bool fullscreen)
        {
            restore();
            // The new size is readable at once here. Unity applies a resolution change at the end
            // of the frame.
            w = width; h = height; full = fullscreen;
            PlayerPrefs.SetInt("Screenmanager Resolution Width", w);
            PlayerPrefs.SetInt("Screenmanager Resolution Height", h);
            PlayerPrefs.SetInt("Screenmanager Fullscreen mode", (int)(full ? FullScreenMode.FullScreenWindow : FullScreenMode.Windowed));
        }
        internal static void reset() { w = 1920; h = 1080; full = true; sleepTimeout = SleepTimeout.SystemSetting; restored = false; }
        // The player keeps the last resolution and screen mode in PlayerPrefs and starts with them
        internal static bool restored;
        static void restore()
        {
            if (restored) return;
            restored = true;
            w = PlayerPrefs.GetInt("Screenmanager Resolution Width", w);
            h = PlayerPrefs.GetInt("Screenmanager Resolution Height", h);
            full = PlayerPrefs.GetInt("Screenmanager Fullscreen mode", (int)FullScreenMode.FullScreenWindow) != (int)FullScreenMode.Windowed;
        }
    }

    public static class QualitySettings { public static int vSyncCount = 1; }

    public enum CursorMode { Auto = 0, ForceSoftware = 1 }
    public static class Cursor
    {
        public static bool visible = true;
        public static Texture2D texture;
        /// <summary>
        /// The hotspot and mode are ignored here; only the texture is kept.
        /// </summary>
        public static void SetCursor(Texture2D tex, Vector2 hotspot, CursorMode mode) { texture = tex; }
    }

    public class Camera : Behaviour
    {
        public bool orthographic = true;
        public float orthographicSize = 5f;
        public float nearClipPlane = 0.3f, farClipPlane = 1000f;
        public Color backgroundColor = Color.black;
        public Rect rect = new Rect(0, 0, 1, 1);
        public RenderTexture targetTexture;
        public static Camera main
        {
            get
            {
                foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
                {
                    Camera c = go.GetComponent<Camera>();
                    if (c != null && c.enabled) return c;
                }
                return null;
            }
        }
        public float aspect { get { return (float)Screen.width / Screen.height; } }
        public int pixelWidth { get { return Screen.width; } }
        public int pixelHeight { get { return Screen.height; } }
        /// <summary>
        /// This always uses the orthographic mapping over the whole screen. It ignores the
        /// orthographic flag, rect, targetTexture and the camera's rotation, all of which Unity
        /// takes into account.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x / Screen.width * 2f - 1f) * orthographicSize * aspect,
                               c.y + (p.y / Screen.height * 2f - 1f) * orthographicSize, c.z + p.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(((p.x - c.x) / (orthographicSize * aspect) + 1f) / 2f * Screen.width,
                               ((p.y - c.y) / orthographicSize + 1f) / 2f * Screen.height, p.z - c.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 p) { return ScreenToWorldPoint(new Vector3(p.x * Screen.width, p.y * Screen.height, p.z)); }
        public Vector3 WorldToViewportPoint(Vector3 p) { Vector3 s = WorldToScreenPoint(p); return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z); }
    }

    // The editor's gizmos: each call is kept in Host-readable form as a line of text (shape, colour, points)
    public static class Gizmos
    {
        public static Color color = Color.white;
        public static Matrix4x4 matrix = Matrix4x4.identity;
        public static List<string> drawn = new List<string>();
        public static void DrawLine(Vector3 from, Vector3 to) { drawn.Add("line " + matrix.MultiplyPoint(from) + " " + matrix.MultiplyPoint(to) + " " + color); }
        public static void DrawWireCube(Vector3 center, Vector3 size) { drawn.Add("wirecube " + matrix.MultiplyPoint(center) + " " + size + " " + color); }
        public static void DrawCube(Vector3 center, Vector3 size) { drawn.Add("cube " + matrix.MultiplyPoint(center) + " " + size + " " + color); }
        public static void DrawSphere(Vector3 center, float radius) { drawn.Add("sphere " + matrix.MultiplyPoint(center) + " " + radius + " " + color); }
        public static void DrawWireSphere(Vector3 center, float radius) { drawn.Add("wiresphere " + matrix.MultiplyPoint(center) + " " + radius + " " + color); }
        internal static void reset() { drawn.Clear(); color = Color.white; matrix = Matrix4x4.identity; }
    }

    public class Shader : Object
    {
        internal static Dictionary<string, float> globals = new Dictionary<string, float>();
        public static void SetGlobalFloat(string name, float value) { globals[name] = value; }
        public static float GetGlobalFloat(string name) { float v; return globals.TryGetValue(name, out v) ? v : 0f; }
    }

    public class Material : Object
    {
        Dictionary<string, float> floats = new Dictionary<string, float>();
        public Color color = Color.white;
        public Material(Material source) { if (source != null) { name = source.name; color = source.color; floats = new Dictionary<string, float>(source.floats); } }
        public Material(Shader shader) { }
        public void SetFloat(string name, float value) { floats[name] = value; }
        /// <summary>
        /// The texture is dropped, so nothing set this way can be read back, unlike in Unity.
        /// </summary>
        public void SetTexture(string name, Texture value) { }
        public float GetFloat(string name) { float v; return floats.TryGetValue(name, out v) ? v : 0f; }
    }

    public class Texture : Object
    {
        public int width, height;
    }
    public enum TextureFormat { RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }
        public void Apply() { }
        // reads the size of a PNG; the pixels are not kept
        public bool LoadImage(byte[] data)
        {
            // Only PNG data is accepted here. Unity's LoadImage also accepts JPG.
            if (data == null || data.Length < 24 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return false;
            width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
            height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
            return true;
        }
        // a blank picture in PNG form: signature and header chunk, one empty data chunk and the end
        internal static byte[] blank_png(int width, int height)
        {
            MemoryStream s = new MemoryStream();
            s.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
            byte[] ihdr = new byte[13];
            put(ihdr, 0, width); put(ihdr, 4, height); ihdr[8] = 8; ihdr[9] = 2;
            chunk(s, "IHDR", ihdr); chunk(s, "IDAT", new byte[0]); chunk(s, "IEND", new byte[0]);
            return s.ToArray();
        }
        static void put(byte[] b, int at, int v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }
        static void chunk(Stream s, string type, byte[] data)
        {
            byte[] len = new byte[4]; put(len, 0, data.Length);
            s.Write(len, 0, 4);
            foreach (char c in type) s.WriteByte((byte)c);
            s.Write(data, 0, data.Length);
            s.Write(new byte[4], 0, 4);
        }
    }

    public class RenderTexture : Texture { }

    public static class Graphics
    {
        /// <summary>
        /// This does nothing here. Unity renders source into dest through the material.
        /// </summary>
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
    }

    public struct LayerMask
    {
        /// <summary>
        /// Only the built-in layers exist here, so NameToLayer gives -1 for any layer a project
        /// would define itself.
        /// </summary>
        static string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
        public static int NameToLayer(string name) { return System.Array.IndexOf(names, name); }
        public static string LayerToName(int layer) { return layer >= 0 && layer < names.Length ? names[layer] : ""; }
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        public Rect rect;
        public Vector2 pivot;
        public float pixelsPerUnit = 100f;
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100f); }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return new Sprite { texture = texture, rect = rect, pivot = pivot, pixelsPerUnit = pixelsPerUnit, name = texture != null ? texture.name : "" };
        }
        /// <summary>
        /// The bounds are always centred on zero here. In Unity, the centre is offset by the pivot.
        /// </summary>
        public Bounds bounds { get { return new Bounds(Vector3.zero, new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0)); } }
    }

    public class Renderer : Component
    {
        internal bool enabled_flag = true;
        public bool enabled { get { return enabled_flag; } set { enabled_flag = value; } }
        public Material material;
        public int sortingOrder;
        public string sortingLayerName = "Default";
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
        /// <summary>
        /// This only checks enabled and active. In Unity, isVisible means some camera currently
        /// renders the object.
        /// </summary>
        public bool isVisible { get { return enabled_flag && gameObject.activeInHierarchy; } }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX, flipY;
        public override Bounds bounds
        {
            get
            {
                if (sprite == null) return new Bounds(transform.position, Vector3.zero);
                Vector3 s = transform.lossyScale;
                Vector3 size = sprite.bounds.size;
                // The bounds are centred on the transform position and ignore the sprite's pivot
                // and any rotation, both of which Unity includes.
                return new Bounds(transform.position, new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), 0));
            }
        }
    }

    public class TrailRenderer : Renderer
    {
        public float time = 5f;
        public bool emitting = true;
        public void Clear() { }
    }

    public class Canvas : Behaviour
    {
        public int sortingOrder;
        public string sortingLayerName = "Default";
        public Camera worldCamera;
    }

    // particles are counted, not simulated
    public class ParticleSystem : Component
    {
        internal bool playing;
        internal bool emission_enabled = true;
        internal ParticleSystem.MinMaxCurve rate = new MinMaxCurve(10f);
        public int particleCount;
        public bool isPlaying { get { return playing; } }
        public void Play() { playing = true; }
        public void Stop() { playing = false; }
        public void Clear() { particleCount = 0; }
        /// <summary>
        /// Nothing is simulated, so particleCount changes only through Emit and Clear. Play starts
        /// no emission.
        /// </summary>
        public void Emit(int count) { particleCount += count; }
        public EmissionModule emission { get { return new EmissionModule(this); } }
        public struct MinMaxCurve
        {
            public float constant;
            public MinMaxCurve(float constant) { this.constant = constant; }
            public static implicit operator MinMaxCurve(float constant) { return new MinMaxCurve(constant); }
        }
        public struct EmissionModule
        {
            ParticleSystem system;
            internal EmissionModule(ParticleSystem s) { system = s; }
            public bool enabled { get { return system.emission_enabled; } set { system.emission_enabled = value; } }
            public MinMaxCurve rate { get { return system.rate; } set { system.rate = value; } }
        }
    }
}
