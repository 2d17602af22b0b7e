// Stand-in for Unity's Resources folder and prefabs (UnityEngine.Resources, Object.Instantiate).
// Resources.Load reads the project's Resources/ folder: JSON tables, PNG art, WAV clips and views (.view).
// A view is the plain text form of a prefab, one object a line, children indented under their parent:
//   Name [Component ...] [off] [*N] [member=value ...]      (a line starting with // is a comment)
// 'off' starts the object hidden; '*N' repeats the line with its children N times, '#' in its names and
// values standing for the index. member=value sets a field or property of the object, its transform (pos, size, scale) or
// one of its components (pos and scale stand for localPosition and localScale): numbers, true/false, x,y[,z] vectors, lists split by ';', "quoted text", a
// Resources path for a sprite, and @Name for another object of the view (for a list: its children).
// A public field that no line sets binds to the first object below with the field's name (a list: to that
// object's children), adding the component of the field's type where it is missing; a sprite field that
// no line sets gets a blank sprite named after it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Resources
    {
        public static string root = FindRoot();
        internal static bool building;
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        static string FindRoot()
        {
            foreach (var start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
                for (var dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
                    if (Directory.Exists(Path.Combine(dir.FullName, "Resources", "Frames"))) return Path.Combine(dir.FullName, "Resources");
            return "Resources";
        }

        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));

        public static Object Load(string path, Type type)
        {
            string key = type.Name + ":" + path;
            if (cache.TryGetValue(key, out var found)) return found;
            // Each type is read from a single extension: a TextAsset only from .json and an
            // AudioClip only from .wav. Unity also takes text such as .txt or .bytes, and audio
            // such as .mp3 or .ogg.
            string ext = type == typeof(GameObject) ? ".view" : type == typeof(AudioClip) ? ".wav"
                : type == typeof(TextAsset) ? ".json" : ".png";
            string file = Path.Combine(root, path + ext), name = Path.GetFileName(path);
            if (!File.Exists(file)) return null;
            Object loaded;
            if (type == typeof(TextAsset)) loaded = new TextAsset { name = name, text = File.ReadAllText(file) };
            else if (type == typeof(AudioClip)) loaded = LoadClip(file, name);
            else if (type == typeof(GameObject)) loaded = View.Build(File.ReadAllLines(file));
            else
            {
                // The PNG header holds the width and height, big-endian, at bytes 16 and 20.
                var head = new byte[24];
                using (var s = File.OpenRead(file)) s.ReadExactly(head);
                var texture = new Texture2D { name = name, width = BigEndian(head, 16), height = BigEndian(head, 20) };
                // Any PNG loads as a Sprite when one is asked for, and its texture carries only
                // its size, no pixels. Unity gives null for a texture that was not imported as a
                // sprite.
                loaded = type == typeof(Sprite) ? new Sprite { name = name, texture = texture } : texture;
            }
            return cache[key] = loaded;
        }

        static int BigEndian(byte[] b, int i) => b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3];

        /// <summary>A WAV file's length: the size of its data chunk over its bytes a second.</summary>
        static AudioClip LoadClip(string file, string name)
        {
            var b = File.ReadAllBytes(file);
            int byteRate = BitConverter.ToInt32(b, 28), i = 12;
            while (i + 8 <= b.Length && System.Text.Encoding.ASCII.GetString(b, i, 4) != "data") i += 8 + BitConverter.ToInt32(b, i + 4);
            int size = i + 8 <= b.Length ? BitConverter.ToInt32(b, i + 4) : 0;
            // The clip holds only a name and a length, no samples. For example, 88200 data bytes
            // at a byte rate of 44100 give 2 seconds; a file with no data chunk, or a byte rate of
            // 0, gives 0.
            return new AudioClip { name = name, length = byteRate > 0 ? (float)size / byteRate : 0 };
        }
    }

    static class View
    {
        class Line
        {
            public int indent;
            public string[] tokens;
            public readonly List<Line> children = new List<Line>();
        }

        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        public static GameObject Build(string[] text)
        {
            var top = new Line { indent = -1 };
            var stack = new Stack<Line>();
            stack.Push(top);
            foreach (var raw in text)
            {
                if (raw.Trim().Length == 0 || raw.TrimStart().StartsWith("//")) continue;
                var line = new Line { indent = raw.Length - raw.TrimStart().Length, tokens = Tokens(raw.Trim()) };
                while (stack.Peek().indent >= line.indent) stack.Pop();
                stack.Peek().children.Add(line);
                stack.Push(line);
            }
            Resources.building = true;
            try
            {
                var sets = new List<(GameObject, string, string)>();
                var root = Create(top.children[0], null, 0, sets);
                var queue = new Queue<Component>(root.GetComponentsInChildren<Component>(true));
                while (queue.Count > 0) Bind(queue.Dequeue(), queue);
                foreach (var (go, member, value) in sets) Set(go, member, value, root);
                return root;
            }
            finally { Resources.building = false; }
        }

        static string[] Tokens(string line)
        {
            var tokens = new List<string>();
            var current = new System.Text.StringBuilder();
            bool quoted = false;
            foreach (char ch in line + " ")
            {
                if (ch == '"') quoted = !quoted;
                else if (ch == ' ' && !quoted) { if (current.Length > 0) tokens.Add(current.ToString()); current.Clear(); }
                else current.Append(ch);
            }
            return tokens.ToArray();
        }

        static GameObject Create(Line line, Transform parent, int index, List<(GameObject, string, string)> sets)
        {
            var go = new GameObject(line.tokens[0].Replace("#", index.ToString()));
            go.transform.SetParent(parent, false);
            foreach (var token in line.tokens.Skip(1))
            {
                int eq = token.IndexOf('=');
                if (token == "off") go.active = false;
                else if (token.StartsWith("*")) continue;
                else if (eq > 0) sets.Add((go, token.Substring(0, eq), token.Substring(eq + 1).Replace("#", index.ToString())));
                else go.AddComponent(TypeOf(token));
            }
            foreach (var child in line.children)
            {
                var times = child.tokens.FirstOrDefault(t => t.StartsWith("*"));
                int count = times == null ? 1 : int.Parse(times.Substring(1));
                for (int i = 0; i < count; i++) Create(child, go.transform, times == null ? index : i, sets);
            }
            return go;
        }

        static Type TypeOf(string name)
        {
            if (!types.TryGetValue(name, out var type))
                types[name] = type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
                    .FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t))
                    ?? throw new ArgumentException("view: no component " + name);
            return type;
        }

        static GameObject Below(GameObject go, string name)
        {
            var queue = new Queue<Transform>(go.transform.children);
            while (queue.Count > 0)
            {
                var t = queue.Dequeue();
                if (t.name == name) return t.gameObject;
                foreach (var c in t.children) queue.Enqueue(c);
            }
            return null;
        }

        static object Part(GameObject go, Type type, Queue<Component> added)
        {
            if (type == typeof(GameObject)) return go;
            var c = go.GetComponent(type);
            if (c == null && !type.IsAbstract) added.Enqueue(c = go.AddComponent(type));
            return c;
        }

        static void Bind(Component c, Queue<Component> added)
        {
            foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                var ft = f.FieldType;
                if (typeof(Object).IsAssignableFrom(ft) && f.GetValue(c) == null)
                {
                    if (ft == typeof(Sprite) && c.GetType().Assembly != typeof(Sprite).Assembly)
                        f.SetValue(c, new Sprite { name = f.Name, texture = new Texture2D { name = f.Name, width = 100, height = 100 } });
                    else if (ft != typeof(Sprite) && Below(c.gameObject, f.Name) is GameObject go)
                        f.SetValue(c, Part(go, ft, added));
                }
                else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) && typeof(Object).IsAssignableFrom(ft.GetGenericArguments()[0])
                         && (f.GetValue(c) as IList)?.Count is null or 0 && Below(c.gameObject, f.Name) is GameObject holder)
                {
                    var list = (IList)Activator.CreateInstance(ft);
                    foreach (var t in holder.transform.children) list.Add(Part(t.gameObject, ft.GetGenericArguments()[0], added));
                    f.SetValue(c, list);
                }
            }
        }

        static void Set(GameObject go, string member, string value, GameObject root)
        {
            member = member switch { "pos" => "localPosition", "scale" => "localScale", _ => member };
            foreach (var target in new object[] { go }.Concat(go.components))
            {
                var t = target.GetType();
                if (t.GetField(member, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) is FieldInfo f)
                    { f.SetValue(target, Parse(f.FieldType, value, root)); return; }
                if (t.GetProperty(member) is PropertyInfo p && p.CanWrite)
                    { p.SetValue(target, Parse(p.PropertyType, value, root)); return; }
            }
            throw new ArgumentException($"view: {go.name} has no {member}");
        }

        static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

        static object Parse(Type type, string value, GameObject root)
        {
            if (type == typeof(string)) return value;
            if (type == typeof(float)) return F(value);
            if (type == typeof(int)) return int.Parse(value);
            if (type == typeof(bool)) return value == "true" || value == "1";
            if (type.IsEnum) return Enum.Parse(type, value);
            if (type == typeof(Vector2) || type == typeof(Vector3))
            {
                var n = value.Split(',').Select(F).ToArray();
                var v = new Vector3(n[0], n[1], n.Length > 2 ? n[2] : 0);
                return type == typeof(Vector2) ? (object)(Vector2)v : v;
            }
            if (type == typeof(Sprite)) return Resources.Load<Sprite>(value);
            if (typeof(Object).IsAssignableFrom(type))
            {
                var go = root.name == value.Substring(1) ? root : Below(root, value.Substring(1));
                return type == typeof(GameObject) ? go : go.GetComponent(type);
            }
            var item = type.GetGenericArguments()[0];
            var list = (IList)Activator.CreateInstance(type);
            if (typeof(Object).IsAssignableFrom(item) && !value.Contains(';'))
                foreach (var t in Below(root, value.Substring(1)).transform.children)
                    list.Add(item == typeof(GameObject) ? t.gameObject : t.gameObject.GetComponent(item));
            else
                foreach (var part in value.Split(';')) list.Add(Parse(item, part, root));
            return list;
        }
    }

    /// <summary>Instantiate's copy: a new hierarchy whose serialized fields point into the copy where they pointed into the original.</summary>
    static class Cloner
    {
        internal static bool cloning;

        public static GameObject Clone(GameObject source, Transform parent)
        {
            var map = new Dictionary<Object, Object>();
            cloning = true;
            GameObject root;
            try
            {
                root = Copy(source, parent, map);
                foreach (var pair in map.ToList())
                    if (pair.Key is Component from) CopyFields(from, (Component)pair.Value, map);
            }
            finally { cloning = false; }
            PlayerLoop.Awaken(root);
            return root;
        }

        static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            // The copy keeps the source's name, unlike Unity, which appends "(Clone)" to the name
            // of the root an Instantiate call creates.
            var go = new GameObject(source.name) { active = source.active, tag = source.tag };
            go.transform.SetParent(parent, false);
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (var c in source.components.Skip(1).Where(c => c)) map[c] = go.AddComponent(c.GetType());
            foreach (var child in source.transform.children) Copy(child.gameObject, go.transform, map);
            return go;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (var t = from.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsInitOnly && !f.IsNotSerialized && Serialized(f.FieldType))
                        f.SetValue(to, Remap(f.GetValue(from), map));
        }

        /// <summary>
        /// Only primitives, enums, strings, UnityEngine value types, Object references, and arrays
        /// or lists of these are copied. A field of a custom [Serializable] class or struct keeps
        /// the new component's own value, unlike Unity, which copies it.
        /// </summary>
        static bool Serialized(Type t) =>
            t.IsPrimitive || t.IsEnum || t == typeof(string) || (t.IsValueType && t.Namespace == "UnityEngine") || typeof(Object).IsAssignableFrom(t)
            || (t.IsArray && Serialized(t.GetElementType()))
            || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) && Serialized(t.GetGenericArguments()[0]));

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out var mapped) ? mapped : o;
            if (value is IList list && !(value is string))
            {
                var copy = value is Array a ? Array.CreateInstance(a.GetType().GetElementType(), a.Length) : (IList)Activator.CreateInstance(value.GetType());
                for (int i = 0; i < list.Count; i++)
                    if (copy is Array) copy[i] = Remap(list[i], map); else copy.Add(Remap(list[i], map));
                return copy;
            }
            return value;
        }
    }
}
