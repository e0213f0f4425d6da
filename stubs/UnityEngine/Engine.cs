// A stand-in for the Unity engine, not the engine: its values, time, input, camera, saved settings,
// plain 2D physics and silent audio, only the members that the game's scripts, example/ and the
// tests call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public static class Time
    {
        /// <summary>The frame's length times timeScale.</summary>
        public static float deltaTime { get; internal set; }
        /// <summary>Outlasts a scene load.</summary>
        public static float timeScale { get; set; } = 1f;
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        /// <summary>Leaves out max.</summary>
        public static int Range(int min, int max) => generator.Next(min, max);

        /// <summary>Includes both ends.</summary>
        public static float Range(float min, float max) => min + (max - min) * generator.Next(16777217) / 16777216f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static void Quit() => Host.quit = true;
    }

    /// <summary>
    /// Kept as key=value lines in the file that UNITY_PLAYERPREFS names, else in playerprefs.txt under
    /// the user's local application data.
    /// </summary>
    public static class PlayerPrefs
    {
        static string FilePath => Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") ?? Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-stand-in", "playerprefs.txt");

        static Dictionary<string, string> Load() => File.Exists(FilePath)
            ? File.ReadAllLines(FilePath).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        static void Change(Action<Dictionary<string, string>> change)
        {
            var all = Load();
            change(all);
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllLines(FilePath, all.Select(p => p.Key + "=" + p.Value));
        }

        public static int GetInt(string key) => int.TryParse(GetString(key), out var value) ? value : 0;

        public static string GetString(string key) => Load().TryGetValue(key, out var value) ? value : "";

        public static void SetInt(string key, int value) => SetString(key, value.ToString());

        public static void SetString(string key, string value) => Change(all => all[key] = value);

        public static void DeleteKey(string key) => Change(all => all.Remove(key));

        public static void DeleteAll() => Change(all => all.Clear());
    }

    public enum TouchPhase { Began, Moved, Stationary }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        public static int touchCount => Host.finger.HasValue ? 1 : 0;

        public static Touch GetTouch(int index) => Host.finger.Value;
    }

    /// <summary>Orthographic, on a portrait screen of pixelWidth by pixelHeight.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 10f;
        public float pixelWidth = 1080f, pixelHeight = 1920f;

        public static Camera main => Host.Objects.FirstOrDefault(o => o.CompareTag("MainCamera"))?.GetComponent<Camera>();

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float unit = 2 * orthographicSize / pixelHeight;
            var centre = transform.position;
            return new Vector3(centre.x + (position.x - pixelWidth / 2) * unit,
                centre.y + (position.y - pixelHeight / 2) * unit, centre.z + position.z);
        }
    }

    /// <summary>Its velocity moves its object each frame: no gravity, no bouncing.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    /// <summary>The one shape: a box of size around its object's position.</summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);

        internal bool Overlaps(BoxCollider2D other)
        {
            Vector3 a = transform.position, b = other.transform.position;
            return Math.Abs(a.x - b.x) * 2 < size.x + other.size.x && Math.Abs(a.y - b.y) * 2 < size.y + other.size.y;
        }
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }
    }

    public static class Physics2D
    {
        public static void IgnoreCollision(Collider2D collider1, Collider2D collider2)
        {
            Host.ignored.Add((collider1, collider2));
            Host.ignored.Add((collider2, collider1));
        }
    }

    /// <summary>Silent: there is no audio device.</summary>
    public class AudioClip : Object
    {
    }

    /// <summary>Silent: there is no audio device.</summary>
    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
        }
    }
}
