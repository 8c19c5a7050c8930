// Stand-in for the Unity engine: time, input, settings and the built-in components.
// Not Unity's code; written from what the scripts call. Nothing is drawn or heard:
// the components keep the state the scripts set and read.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;              //The frame's real step times timeScale
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale = 1;
        internal static float time;                 //Scaled time since the start

        public static float realtimeSinceStartup { get { return (float)Host.realtime; } }
    }

    //Buttons, axes and joysticks are set by the host
    public static class Input
    {
        internal static Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static Dictionary<string, (bool held, int frame)> buttons = new Dictionary<string, (bool, int)>();
        internal static string[] joysticks = new string[0];

        public static float GetAxis(string axisName)
        {
            return axes.TryGetValue(axisName, out float v) ? v : 0;
        }

        public static bool GetButton(string buttonName)
        {
            return buttons.TryGetValue(buttonName, out var b) && b.held;
        }

        //True in the first frame after the button went down
        public static bool GetButtonDown(string buttonName)
        {
            return GetButton(buttonName) && buttons[buttonName].frame == Host.frame;
        }

        public static bool GetButtonUp(string buttonName)
        {
            return buttons.TryGetValue(buttonName, out var b) && !b.held && b.frame == Host.frame;
        }

        public static string[] GetJoystickNames()
        {
            return joysticks;
        }
    }

    public static class Screen
    {
        public static int width { get { return 1024; } }
    }

    public static class PlayerPrefs
    {
        static HashSet<string> keys = new HashSet<string>();

        public static void SetInt(string key, int value) { keys.Add(key); }
        public static bool HasKey(string key) { return keys.Contains(key); }
        public static void DeleteAll() { keys.Clear(); }
    }

    public static class Application
    {
        public static bool isEditor;    //Not the editor unless the host says so

        public static void Quit() { Host.quit = true; }
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public class Camera : Component
    {
        public float orthographicSize = 5;
        public Color backgroundColor;
    }

    //Moved by its velocity each fixed step; the host reports its contacts
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float drag;

        //Mass 1, over one fixed step
        public void AddForce(Vector2 force)
        {
            velocity += force * Time.fixedDeltaTime;
        }
    }

    public class Collider2D : Behaviour { }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        float started = float.NegativeInfinity;

        public void Play()
        {
            started = Time.realtimeSinceStartup;
        }

        //Until the clip has played out
        public bool isPlaying
        {
            get { return clip && Time.realtimeSinceStartup - started < clip.length; }
        }
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1, 1, 1);
    }

    public class ParticleSystem : Component
    {
        public Color startColor;
        public float startLifetime = 5, startSpeed = 5, startSize = 1;
        Burst[] bursts;
        float started = Time.time;

        public EmissionModule emission { get { return new EmissionModule { system = this }; } }

        //Until startLifetime has passed since it started
        public bool IsAlive()
        {
            return Time.time - started < startLifetime;
        }

        internal override Component Copy()
        {
            ParticleSystem copy = (ParticleSystem)base.Copy();
            copy.started = Time.time;
            return copy;
        }

        public struct Burst
        {
            public short minCount, maxCount;
        }

        public struct EmissionModule
        {
            internal ParticleSystem system;

            public void SetBursts(Burst[] bursts) { system.bursts = bursts; }
        }
    }

    public class TextAreaAttribute : System.Attribute { }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color = new Color(1, 1, 1);
        public Sprite sprite;
    }

    public class Text : Behaviour
    {
        public string text = "";
        public Color color = new Color(1, 1, 1);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        //Takes effect at the end of the frame
        public static void LoadScene(string sceneName)
        {
            Host.pending = sceneName;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = Host.active };
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
}
