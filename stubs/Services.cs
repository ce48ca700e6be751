// Stand-in for the Unity engine's services that the game calls: Time, Application, PlayerPrefs
// (in memory for the run), audio, legacy Animation, WaitForSeconds, Debug, and the physics types.
// There is no physics world: Physics.Raycast hits nothing, and the host delivers contacts.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
    }

    public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static int targetFrameRate = -1;
        public static void OpenURL(string url) => Engine.Said.Add("opened " + url);
        public static void Quit() => Engine.Said.Add("quit");
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static string GetString(string key) => values.TryGetValue(key, out var v) && v is string s ? s : "";
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public sealed class AudioClip : Object
    {
    }

    public sealed class AudioSource : Behaviour
    {
        public float volume = 1f;
        public AudioClip clip;
        /// <summary>Heard at the end of the frame's scripts if the source is still on then.</summary>
        public void Play() => Engine.sounds.Add(this);
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Engine.Said.Add("sound " + clip.name);
        internal void Heard() { if (!destroyed && on && gameObject.activeInHierarchy) Engine.Said.Add("sound " + (clip?.name ?? gameObject.name)); }
    }

    public enum WrapMode { Default, Once, Loop }

    public sealed class AnimationState
    {
        public WrapMode wrapMode;
        public float time;
        internal bool playing;
        public float length => 1f;
    }

    /// <summary>Legacy Animation: each clip is one second long; Once stops and resets at its end,
    /// Loop plays on, its time running past the length as the engine's does.</summary>
    public sealed class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        public AnimationState this[string clip] => states.TryGetValue(clip, out var s) ? s : states[clip] = new AnimationState();

        public void Play(string clip)
        {
            var state = this[clip];
            if (state.playing) return;
            foreach (var s in states.Values) s.playing = false;
            state.time = 0f;
            state.playing = true;
        }

        internal void Advance(float deltaTime)
        {
            foreach (var s in states.Values)
            {
                if (!s.playing) continue;
                s.time += deltaTime;
                if (s.time < s.length || s.wrapMode == WrapMode.Loop) continue;
                s.playing = false;
                s.time = 0f;
            }
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void DrawRay(Vector3 start, Vector3 dir) { }
    }

    public class Collider : Component { }
    public sealed class CapsuleCollider : Collider { }
    public sealed class Rigidbody : Component { }

    public sealed class Collision
    {
        public GameObject gameObject;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Vector3 point;
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            return false;
        }
    }
}
