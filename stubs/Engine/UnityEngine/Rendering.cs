// Stand-in for the Unity engine's rendering side (cameras, renderers, materials, textures, screen, GUI): values held, nothing drawn.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Projects as an orthographic camera looking along its forward axis.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5f;

        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);

        /// <summary>The first enabled camera tagged "MainCamera" on an active object.</summary>
        public static Camera main
        {
            get { return Scene.Live<Camera>().FirstOrDefault(c => c._enabled && c.tag == "MainCamera"); }
        }

        private float HalfWidth
        {
            get { return orthographicSize * (rect.width * Screen.width) / (rect.height * Screen.height); }
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var p = transform.rotation.Inverse() * (position - transform.position);
            return new Vector3((rect.x + rect.width * (p.x / HalfWidth + 1f) / 2f) * Screen.width,
                (rect.y + rect.height * (p.y / orthographicSize + 1f) / 2f) * Screen.height, p.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            var p = new Vector3((position.x / Screen.width - rect.x) / rect.width * 2f - 1f,
                (position.y / Screen.height - rect.y) / rect.height * 2f - 1f, 0f);
            return transform.position + transform.rotation * new Vector3(p.x * HalfWidth, p.y * orthographicSize, position.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0f)), transform.rotation * Vector3.forward);
        }
    }

    public class Renderer : Component
    {
        private Material _material;

        public bool enabled { get; set; } = true;

        public int sortingOrder { get; set; }

        public Material material
        {
            get { return _material ?? (_material = new Material { name = name }); }
            set { _material = value; }
        }
    }

    public class SpriteRenderer : Renderer
    {
    }

    public class LineRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class Material : Object
    {
        public Texture mainTexture { get; set; }

        public int renderQueue { get; set; }
    }

    public class Shader : Object
    {
        private static readonly Dictionary<string, Shader> Shaders = new Dictionary<string, Shader>();

        public static Shader Find(string name)
        {
            lock (Shaders)
            {
                // Any name gets a shader, made once and then reused, whereas Unity's Shader.Find
                // returns null for a name it cannot find.
                if (!Shaders.TryGetValue(name, out var shader))
                    Shaders[name] = shader = new Shader { name = name };
                return shader;
            }
        }
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class Font : Object
    {
    }

    public class GUISkin : Object
    {
    }

    public class Light : Behaviour
    {
    }

    /// <summary>No particles are simulated: the system is alive while it emits.</summary>
    public class ParticleSystem : Component
    {
        public bool enableEmission { get; set; } = true;

        public bool IsAlive()
        {
            return enableEmission;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720 in this stub, whereas Unity reports the actual screen or window
        /// size.
        /// </summary>
        public static int width
        {
            get { return 1280; }
        }

        public static int height
        {
            get { return 720; }
        }

        public static int sleepTimeout { get; set; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class GUI
    {
        /// <summary>
        /// Never reports a click, whereas Unity's GUI.Button returns true in the frame the button
        /// is clicked.
        /// </summary>
        public static bool Button(Rect position, string text)
        {
            return false;
        }

        public static void Label(Rect position, string text)
        {
        }
    }

    public static class Gizmos
    {
        public static void DrawWireCube(Vector3 center, Vector3 size)
        {
        }
    }
}
