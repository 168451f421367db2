// A stand-in for the Unity engine: input, screen, GUI, sound, light, physics and the rest that the
// scripts in src/ call. Where the engine would render, simulate or play, this notes what was asked.
using System;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Input
    {
        internal static bool released;

        // In pixels from the bottom left.
        public static Vector3 mousePosition { get; internal set; }
        public static int touchCount => 0;

        // True only in the frame in which the button is released.
        public static bool GetMouseButtonUp(int button) => button == 0 && released;
    }

    public static class Screen
    {
        public static int width => 1024;
        public static int height => 768;
        public static bool showCursor;
    }

    public static class Application
    {
        // Takes effect at the end of the frame.
        public static void LoadLevel(string name)
        {
            Player.loading = name;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public class Texture : Object { }
    public class AudioClip : Object { }
    public class Material : Object
    {
        public Color color;
    }

    public class GUIStyle
    {
        public string name;
    }

    public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

    // What OnGUI drew: its name, its rect and the rotation set around the pivot.
    public record Drawing(string name, Rect rect, float angle, Vector2 pivot);

    public static class GUI
    {
        internal static float angle;
        internal static Vector2 pivot;

        // True in the frame the mouse is released inside the rect, whose origin is the top left.
        public static bool Button(Rect position, Texture image, GUIStyle style)
        {
            Player.drawn.Add(new Drawing(style.name, position, angle, pivot));
            return Input.GetMouseButtonUp(0) && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
        }

        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
        {
            Player.drawn.Add(new Drawing(image.name, position, angle, pivot));
        }
    }

    public static class GUIUtility
    {
        public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
        {
            GUI.angle += angle;
            GUI.pivot = pivotPoint;
        }
    }

    public class GUIText : Behaviour
    {
        public string text = "";
        public Material material = new Material();
    }

    public class Camera : Behaviour
    {
        // The scene's camera, found by its component.
        public static Camera mainCamera => Player.objects.Where(g => g.activeSelf).Select(g => g.GetComponent(typeof(Camera))).OfType<Camera>().FirstOrDefault();
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play()
        {
            Player.played.Add(clip.name);
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            Player.played.Add(clip.name);
        }
    }

    public class Light : Behaviour
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

    // Nothing is simulated: the body keeps the force and torque it was given.
    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;
        public Vector3 force, torque;

        public Vector3 position => transform.position;

        public void AddRelativeForce(Vector3 relativeForce)
        {
            force = force + relativeForce;
        }

        public void AddTorque(float x, float y, float z)
        {
            torque = torque + new Vector3(x, y, z);
        }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
    }

    public class Collider : Component { }
    public class SphereCollider : Collider { }
    public class CapsuleCollider : Collider { }
    public class ParticleEmitter : Component { }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class ExecuteInEditMode : Attribute { }
}
