// Stand-in for the Unity engine (not Unity itself): 2D, rendering, physics and sound components.
// They keep the state the scripts set (sprites, colours, animator states, volumes) and draw or play nothing.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Texture2D : Object
    {
        public int width, height;
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) { this.width = width; this.height = height; }
        /// <summary>Nothing is drawn, so there are no pixels to read.</summary>
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { }
        public void Apply() { }
    }
    public enum TextureFormat { RGB24 }

    public class Material : Object { }

    public class Sprite : Object
    {
        /// <summary>Where a sprite from Resources came from (for the host's screen).</summary>
        public string resourcePath;
        public Vector2[] vertices = { new Vector2(-0.5f, -0.5f), new Vector2(-0.5f, 0.5f), new Vector2(0.5f, 0.5f), new Vector2(0.5f, -0.5f) };
        public ushort[] triangles = { 0, 1, 2, 2, 3, 0 };
        public Vector2[] uv = { new Vector2(0, 0), new Vector2(0, 1), new Vector2(1, 1), new Vector2(1, 0) };
        public Bounds bounds = new Bounds(Vector3.zero, new Vector3(1, 1, 0));

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { name = "", bounds = new Bounds(Vector3.zero, new Vector3(rect.width / 100f, rect.height / 100f, 0)) };
        }

        /// <summary>Gives the sprite its own outline, with the uv spread over its bounds.</summary>
        public void OverrideGeometry(Vector2[] vertices, ushort[] triangles)
        {
            float x0 = vertices.Min(v => v.x), x1 = vertices.Max(v => v.x), y0 = vertices.Min(v => v.y), y1 = vertices.Max(v => v.y);
            this.vertices = vertices; this.triangles = triangles;
            bounds = new Bounds(new Vector3((x0 + x1) / 2, (y0 + y1) / 2), new Vector3(x1 - x0, y1 - y0));
            uv = vertices.Select(v => new Vector2((v.x - x0) / (x1 - x0), (v.y - y0) / (y1 - y0))).ToArray();
        }
    }

    public class ScriptableObject : Object
    {
        /// <summary>Makes the object and calls its OnEnable.</summary>
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            var o = (T)Activator.CreateInstance(typeof(T), true);
            var m = Engine.FindMethod(typeof(T), "OnEnable");
            if (m != null) m.Invoke(o, null);
            return o;
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Animator : Behaviour
    {
        /// <summary>The state last played (for the host's screen).</summary>
        public string state;
        public float speed = 1;
        [NonSerialized] Dictionary<string, int> ints = new Dictionary<string, int>();

        public void Play(string stateName) { state = stateName; Engine.Print("animator " + name + ": " + stateName); }
        public void SetInteger(string name, int value)
        {
            if (GetInteger(name) != value) Engine.Print("animator " + this.name + ": " + name + "=" + value);
            ints[name] = value;
        }
        public int GetInteger(string name) { int v; return ints.TryGetValue(name, out v) ? v : 0; }
        public void SetTrigger(string name) { Engine.Print("animator " + this.name + ": trigger " + name); }
    }

    public class Camera : Behaviour
    {
        public bool orthographic = true;
        public float orthographicSize = 9.6f;

        float Scale { get { return 2 * orthographicSize / Screen.height; } }
        /// <summary>Screen pixels to world units, for the orthographic camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * Scale, c.y + (p.y - Screen.height / 2f) * Scale, c.z + p.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3((p.x - c.x) / Scale + Screen.width / 2f, (p.y - c.y) / Scale + Screen.height / 2f, p.z - c.z);
        }
    }

    public class Canvas : Behaviour { public int sortingOrder; }

    public class Rigidbody2D : Component { public Vector2 velocity; }

    public class Collider2D : Behaviour { }
    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public struct RaycastHit2D
    {
        public Transform transform;
        public Collider2D collider;
    }

    public static class Physics2D
    {
        /// <summary>
        /// The game casts along z, which in 2D is a point test: the nearest enabled circle collider on
        /// the masked layers that holds the origin. Casts across the plane are not needed and not done.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            var hit = new RaycastHit2D();
            float best = float.MaxValue;
            foreach (var c in Object.FindObjectsOfType<CircleCollider2D>())
            {
                if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
                float d = ((Vector2)c.transform.position - origin).magnitude;
                if (d <= c.radius && d < best) { best = d; hit.transform = c.transform; hit.collider = c; }
            }
            return hit;
        }
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }
        internal static AudioClip FromWav(string name, byte[] wav)
        {
            int byteRate = BitConverter.ToInt32(wav, 28);
            return new AudioClip { name = name, length = byteRate > 0 ? (wav.Length - 44) / (float)byteRate : 0 };
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, spatialBlend, reverbZoneMix = 1;
        public bool loop;
        public void Play()
        {
            Engine.Print("sound " + (clip == null ? "(none)" : clip.name) + (loop ? " (loop)" : "") + " volume " + volume);
        }
    }
}
