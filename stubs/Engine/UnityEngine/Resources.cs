// Stand-in for the Unity engine's Resources and TextAsset: files under EngineLoop.ResourcesRoot, art as blank placeholders.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        private readonly byte[] _bytes;

        internal TextAsset(byte[] bytes)
        {
            _bytes = bytes;
        }

        public string text
        {
            get { return Encoding.UTF8.GetString(_bytes).TrimStart('\uFEFF'); }
        }
    }

    public static class Resources
    {
        private static readonly Dictionary<string, Object> Cache = new Dictionary<string, Object>();
        private static readonly string[] TextExtensions = { ".txt", ".xml", ".csv", ".json", ".bytes", ".html", ".htm", ".yaml" };

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        /// <summary>
        /// The file ResourcesRoot/path.* (any extension, names matched ignoring case) as the requested type: text as a
        /// TextAsset, a GameObject as a prefab template outside the scene, any other Object type blank; null if absent.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            var file = FindFile(path);
            if (file == null)
                return null;
            var type = systemTypeInstance == typeof(Object) ? DefaultType(Path.GetExtension(file)) : systemTypeInstance;
            var key = type.FullName + "|" + file;
            if (Cache.TryGetValue(key, out var cached))
                return cached;
            Object asset;
            var name = Path.GetFileNameWithoutExtension(file);
            if (type == typeof(TextAsset))
                asset = new TextAsset(File.ReadAllBytes(file));
            else if (type == typeof(GameObject))
                asset = new GameObject(name, false, true);
            else if (typeof(Component).IsAssignableFrom(type))
                asset = new GameObject(name, false, true).AddComponent(type);
            else if (type == typeof(Texture))
                asset = new Texture2D();
            else
                asset = (Object)Activator.CreateInstance(type, true);
            asset.name = name;
            return Cache[key] = asset;
        }

        /// <summary>
        /// Guesses the asset type from the extension: images give Texture2D, sounds AudioClip, .mat
        /// Material, listed text types TextAsset, and anything else a GameObject; Unity loads
        /// whatever asset was imported at the path.
        /// </summary>
        private static Type DefaultType(string extension)
        {
            switch (extension.ToLowerInvariant())
            {
                case ".png": case ".jpg": case ".jpeg": case ".tga": case ".psd":
                    return typeof(Texture2D);
                case ".wav": case ".mp3": case ".ogg":
                    return typeof(AudioClip);
                case ".mat":
                    return typeof(Material);
                default:
                    return TextExtensions.Contains(extension.ToLowerInvariant()) ? typeof(TextAsset) : typeof(GameObject);
            }
        }

        private static string FindFile(string path)
        {
            var dir = EngineLoop.ResourcesRoot;
            var parts = path.Replace('\\', '/').Trim('/').Split('/');
            for (int i = 0; i < parts.Length - 1 && dir != null; i++)
                dir = Match(Directory.Exists(dir) ? Directory.GetDirectories(dir) : new string[0], parts[i], Path.GetFileName);
            if (dir == null || !Directory.Exists(dir))
                return null;
            var files = Directory.GetFiles(dir).Where(f => !f.EndsWith(".meta", StringComparison.OrdinalIgnoreCase));
            return Match(files, parts[parts.Length - 1], Path.GetFileNameWithoutExtension);
        }

        private static string Match(IEnumerable<string> paths, string name, Func<string, string> nameOf)
        {
            var list = paths.ToList();
            return list.FirstOrDefault(p => nameOf(p) == name)
                ?? list.FirstOrDefault(p => string.Equals(nameOf(p), name, StringComparison.OrdinalIgnoreCase));
        }

        public static void UnloadAsset(Object assetToUnload)
        {
            foreach (var key in Cache.Where(p => ReferenceEquals(p.Value, assetToUnload)).Select(p => p.Key).ToList())
                Cache.Remove(key);
        }

        /// <summary>
        /// Does nothing here, whereas Unity's version frees assets no longer referenced and returns
        /// an AsyncOperation.
        /// </summary>
        public static void UnloadUnusedAssets()
        {
        }

        /// <summary>
        /// Unity's Resources has no such member: this empties the cache so later loads build fresh
        /// objects.
        /// </summary>
        internal static void Clear()
        {
            Cache.Clear();
        }
    }
}
