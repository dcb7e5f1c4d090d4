// Stands in for the Unity engine: physics components, input, time, screen, GUI, media and scenes.
// There is no renderer, sound or video here: drawing does nothing, and a movie plays until stopped.
using System.Linq;

namespace UnityEngine
{
    public enum RigidbodyConstraints2D { None, FreezeRotation, FreezeAll }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public bool isKinematic;
        public RigidbodyConstraints2D constraints;
    }

    public class Collider2D : Behaviour
    {
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        public Vector2 offset;

        Vector3 Center => transform.position + transform.rotation * offset;

        internal bool Overlaps(CircleCollider2D other)
        {
            var d = Center - other.Center;
            return Vector3.Dot(d, d) < (radius + other.radius) * (radius + other.radius);
        }
    }

    public enum KeyCode { None, Return, Escape, Space, A, D, E, S, W, UpArrow, DownArrow, RightArrow, LeftArrow, JoystickButton7, Joystick1Button0, Joystick1Button1 }

    public static class Input
    {
        /// <summary>
        /// True for each frame the key is in that frame's set, held or not. Unity's is true only in
        /// the frame the key goes down.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => Engine.keys.Contains(key);

        /// <summary>Horizontal and Vertical, from the arrow keys and WASD.</summary>
        public static float GetAxisRaw(string axisName) => axisName == "Horizontal"
            ? Axis(KeyCode.RightArrow, KeyCode.D) - Axis(KeyCode.LeftArrow, KeyCode.A)
            : Axis(KeyCode.UpArrow, KeyCode.W) - Axis(KeyCode.DownArrow, KeyCode.S);

        static float Axis(KeyCode arrow, KeyCode letter) => GetKeyDown(arrow) || GetKeyDown(letter) ? 1 : 0;
    }

    public static class Time
    {
        /// <summary>
        /// Fixed, where Unity's follows the real frame time.
        /// </summary>
        public static float deltaTime => 0.1f;
        public static float time { get; internal set; }
    }

    public static class Screen
    {
        public static bool fullScreen;
        public static int width = 1280, height = 720;
    }

    public enum ScaleMode { StretchToFill }

    public static class GUI
    {
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode)
        {
        }
    }

    public class Texture : Object
    {
    }

    public class MovieTexture : Texture
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class AudioSource : Behaviour
    {
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    namespace UI
    {
        public class Image : Behaviour
        {
            public Color color;
        }

        public class Text : Behaviour
        {
            public string text = string.Empty;
        }

        public class Slider : Behaviour
        {
            public float value, maxValue;
        }
    }

    namespace SceneManagement
    {
        public static class SceneManager
        {
            /// <summary>There are no scene files: loading destroys every object not kept by DontDestroyOnLoad.</summary>
            public static void LoadScene(string sceneName)
            {
                // sceneName is ignored, and objects go at once; Unity finishes a load in the next
                // frame.
                foreach (var o in Engine.objects.Where(o => o.transform.parent == null && !Engine.kept.Contains(o)).ToList()) Object.Destroy(o);
            }
        }
    }
}
