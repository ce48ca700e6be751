// Stand-in for the Unity engine's player loop, driven by the host (the example): scenes built by
// registered builders, frames, the script lifecycle, coroutines, Invoke, Destroy and Instantiate.
// Engine.Said collects what the host can see besides the scene: ads shown, URLs, sounds, quit.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static readonly List<string> Said = new List<string>();
        public static string SceneName { get; private set; }
        public static int ScenesLoaded { get; private set; }
        public static IReadOnlyList<GameObject> Objects => objects;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static readonly List<(Object what, float due)> destroys = new List<(Object, float)>();
        internal static readonly List<AudioSource> sounds = new List<AudioSource>();
        internal static float time;
        internal static string sceneToLoad;
        static int frame;
        static bool building;
        static readonly HashSet<string> errorsSeen = new HashSet<string>();

        internal sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float due;
            public int frame;
        }

        /// <summary>A prefab: kept out of the scene, so nothing of it runs until it is copied.</summary>
        public static GameObject Prefab(string name)
        {
            var go = new GameObject(name) { prefab = true };
            objects.Remove(go);
            return go;
        }

        /// <summary>Destroys the scene's objects and builds the named scene at once.</summary>
        public static void Load(string name)
        {
            foreach (var go in objects.ToList()) Kill(go);
            routines.Clear();
            invokes.Clear();
            destroys.Clear();
            SceneName = name;
            ScenesLoaded++;
            building = true;
            try { Scenes[name](); }
            finally { building = false; }
            foreach (var go in objects.Where(g => g.transform.parent == null).ToList()) Settle(go);
        }

        /// <summary>Runs one frame that lasts the given seconds of unscaled time; the user's input,
        /// if any, is taken in it after the Starts that are due and before the scripts' Updates.</summary>
        public static void Frame(float seconds, Action input = null)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            // A script made by another's Start starts in the same frame.
            List<MonoBehaviour> scripts;
            while ((scripts = objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList()).Any(s => !s.started && Live(s)))
                foreach (var s in scripts)
                    if (!s.started && Live(s)) { s.started = true; Send(s, "Start"); }
            input?.Invoke();
            foreach (var s in scripts)
                if (s.started && Live(s)) Send(s, "Update");
            foreach (var r in routines.ToList())
                if (routines.Contains(r) && r.frame < frame && time >= r.due) Step(r);
            foreach (var call in invokes.Where(i => time >= i.due).ToList())
            {
                invokes.Remove(call);
                if (call.owner) Send(call.owner, call.method);
            }
            foreach (var s in sounds) s.Heard();
            sounds.Clear();
            foreach (var a in objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Animation>()).ToList())
                a.Advance(Time.deltaTime);
            foreach (var d in destroys.Where(d => time >= d.due).ToList())
            {
                destroys.Remove(d);
                Kill(d.what);
            }
            if (sceneToLoad != null)
            {
                var name = sceneToLoad;
                sceneToLoad = null;
                Load(name);
            }
        }

        static bool Live(MonoBehaviour s) => !s.destroyed && s.on && s.gameObject.activeInHierarchy;

        /// <summary>Brings an object's scripts and its children's in line with whether it is active:
        /// Awake and OnEnable once it is, OnDisable and no more coroutines once it isn't.</summary>
        internal static void Settle(GameObject go)
        {
            if (building || go.destroyed) return;
            bool active = go.activeInHierarchy;
            foreach (var b in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (active && !b.awoken) { b.awoken = true; Send(b, "Awake"); }
                bool live = active && b.on;
                if (live != b.enabledCalled) { b.enabledCalled = live; Send(b, live ? "OnEnable" : "OnDisable"); }
                if (!active) routines.RemoveAll(r => r.owner == b);
            }
            foreach (var child in go.transform.children.ToList()) Settle(child.gameObject);
        }

        internal static void Step(Routine r)
        {
            routines.Remove(r);
            if (!r.owner || !r.owner.gameObject.activeInHierarchy) return;
            bool more;
            try { more = r.body.MoveNext(); }
            catch (Exception e) { Report(e, r.owner, "coroutine"); return; }
            if (!more) return;
            // Scaled time: a wait never ends while timeScale is 0.
            r.due = time + ((r.body.Current as WaitForSeconds)?.seconds ?? 0f);
            r.frame = frame;
            routines.Add(r);
        }

        /// <summary>Calls a script's method by name, private too, as the engine's messages do.</summary>
        internal static void Send(MonoBehaviour target, string method, object arg = null)
        {
            int count = arg == null ? 0 : 1;
            for (var t = target.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                var m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == count);
                if (m == null) continue;
                try { m.Invoke(target, arg == null ? null : new[] { arg }); }
                catch (TargetInvocationException e) { Report(e.InnerException, target, method); }
                return;
            }
        }

        static void Report(Exception e, MonoBehaviour where, string what)
        {
            var text = $"{e.GetType().Name}: {e.Message} ({where.GetType().Name}.{what})";
            // Each distinct message is printed only once for the whole run, unlike Unity, which
            // logs every occurrence.
            if (errorsSeen.Add(text)) Console.Error.WriteLine(text);
        }

        static void Kill(Object what)
        {
            if (what is GameObject go)
            {
                foreach (var child in go.transform.children.ToList()) Kill(child.gameObject);
                go.transform.parent?.children.Remove(go.transform);
                objects.Remove(go);
                // Scripts are marked destroyed without getting OnDisable or OnDestroy, unlike
                // Unity, which sends those messages to destroyed scripts that were enabled and
                // active.
                foreach (var c in go.components) c.destroyed = true;
            }
            else if (what is Component c) c.gameObject.components.Remove(c);
            if (what != null) what.destroyed = true;
        }

        /// <summary>Instantiate: copies the object with its children, components and their field
        /// values; a reference into the original points into the copy.</summary>
        internal static GameObject Copy(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            var root = Clone(original, null, map);
            root.name = original.name + "(Clone)";
            root.transform.position = position;
            root.transform.rotation = rotation;
            // Every field of a copied type is copied, private ones too, while lists and other
            // reference fields keep the new component's defaults; Unity instead copies only
            // serialized fields, lists and serializable classes among them.
            foreach (var (from, to) in map.Where(p => p.Key is Component && !(p.Key is Transform)).ToList())
                for (var t = from.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (Copied(f.FieldType)) f.SetValue(to, Remap(f.GetValue(from), map));
            Settle(root);
            return root;
        }

        static GameObject Clone(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name) { tag = original.tag, self = original.self };
            copy.transform.localPos = original.transform.localPos;
            copy.transform.localRot = original.transform.localRot;
            copy.transform.SetParent(parent, false);
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (var c in original.components.Where(c => !(c is Transform)))
            {
                var k = (Component)Activator.CreateInstance(c.GetType());
                k.on = c.on;
                copy.Attach(k);
                map[c] = k;
            }
            foreach (var child in original.transform.children) Clone(child.gameObject, copy.transform, map);
            return copy;
        }

        static bool Copied(Type t) => t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || (t.IsArray && Copied(t.GetElementType()));

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out var to) ? to : o;
            if (!(value is Array a)) return value;
            var copy = (Array)a.Clone();
            for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
            return copy;
        }
    }
}
