// Stand-in for Unity, not Unity: the objects, components and values that src/ calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static void Destroy(Object obj) => Destroy(obj, 0f);

        // Se destruye al final del cuadro en que se cumplen t segundos de tiempo de juego
        public static void Destroy(Object obj, float t) => PlayerLoop.destroys.Add((obj, Time.time + t));
    }

    public class GameObject : Object
    {
        /// <summary>
        /// Any string is accepted as a tag here, unlike Unity, which throws when a tag not defined
        /// in the project is assigned.
        /// </summary>
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        internal readonly List<Component> components = new();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            PlayerLoop.Objects.Add(this);
        }

        public GameObject gameObject => this;
        public Transform transform => GetComponent<Transform>();

        public void SetActive(bool value) => activeSelf = value;
        public bool CompareTag(string tag) => this.tag == tag;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        // Solo encuentra objetos activos
        public static GameObject Find(string name) => PlayerLoop.Objects.Find(g => g.name == name && g.activeSelf);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine) => PlayerLoop.Step(this, routine);
        public void StopAllCoroutines() => PlayerLoop.routines.RemoveAll(r => r.Owner == this);
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public record struct Vector2(float x, float y)
    {
        public float sqrMagnitude => x * x + y * y;
        public Vector2 normalized => sqrMagnitude > 0 ? this * (1 / MathF.Sqrt(sqrMagnitude)) : this;

        public static Vector2 operator +(Vector2 a, Vector2 b) => new(a.x + b.x, a.y + b.y);
        public static Vector2 operator *(Vector2 a, float d) => new(a.x * d, a.y * d);
        public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
    }

    public record struct Vector3(float x, float y, float z)
    {
        public float sqrMagnitude => x * x + y * y + z * z;
        public Vector3 normalized => sqrMagnitude > 0 ? this * (1 / MathF.Sqrt(sqrMagnitude)) : this;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);

        public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
    }

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color white => new(1, 1, 1, 1);
        public static Color red => new(1, 0, 0, 1);
        public static Color gray => new(0.5f, 0.5f, 0.5f, 1);

        public override string ToString() => FormattableString.Invariant($"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})");
    }

    public enum KeyCode
    {
        UpArrow, DownArrow, Return, Space, Escape
    }

    public static class Input
    {
        internal static HashSet<string> held = new(), previous = new();

        public static bool GetKeyDown(KeyCode key) => GetButtonDown(key.ToString());

        // Verdadero en el cuadro en que el nombre pasa a estar pulsado
        public static bool GetButtonDown(string buttonName) => held.Contains(buttonName) && !previous.Contains(buttonName);

        /// <summary>
        /// Only the arrow names drive the axes, and any name other than Horizontal reads as the
        /// vertical axis; Unity reads axes from its input settings and throws for an undefined
        /// name.
        /// </summary>
        public static float GetAxisRaw(string axisName) => axisName == "Horizontal" ? Held("RightArrow") - Held("LeftArrow") : Held("UpArrow") - Held("DownArrow");

        static float Held(string name) => held.Contains(name) ? 1 : 0;
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
        public static float deltaTime => PlayerLoop.FrameTime * timeScale;
        public static float fixedTime { get; internal set; }

        // Tiempo de juego y tiempo real que usan las esperas
        internal static double time, realtime;
    }

    // Se guardan solo en memoria
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, float> values = new();

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static float GetFloat(string key) => values.GetValueOrDefault(key);
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void Save()
        {
        }
    }

    public static class Application
    {
        /// <summary>
        /// Only sets a flag that the host and the tests read; Unity closes the player.
        /// </summary>
        public static void Quit() => PlayerLoop.QuitCalled = true;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        double started;
        /// <summary>
        /// Counts game time since Play, even after Stop, and isPlaying never ends by itself; in
        /// Unity time is the clip's playback position, and playback stops at the clip's end unless
        /// looping.
        /// </summary>
        public float time => (float)(Time.time - started);
        public void Play() => (isPlaying, started) = (true, Time.time);
        public void Stop() => isPlaying = false;
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
        public bool flipX;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, float> floats = new();

        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.GetValueOrDefault(name);
    }

    public class Rigidbody2D : Component
    {
        public Vector2 position => transform.position;

        public void MovePosition(Vector2 position) => transform.position = new Vector3(position.x, position.y, transform.position.z);
    }

    public class Collider2D : Behaviour
    {
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public class WaitForSeconds(float seconds)
    {
        internal readonly float seconds = seconds;
    }

    public class WaitForSecondsRealtime(float time)
    {
        internal readonly float seconds = time;
    }

    public class SerializeField : Attribute
    {
    }

    public class TextAreaAttribute(int minLines, int maxLines) : Attribute
    {
    }
}
