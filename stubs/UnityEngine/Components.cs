// Stands in for Unity's components, Time, Application, WaitForSeconds, SceneManager and UI.Slider; sound and particles print a line.
using System;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float time { get; internal set; }
        /// <summary>
        /// Always 0.02 s times timeScale in this stub; Unity measures each real frame.
        /// </summary>
        public static float deltaTime => 0.02f * timeScale;
        public static float fixedDeltaTime => 0.02f;
        internal static int frameCount;
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit() => quitting?.Invoke();
    }

    public class WaitForSeconds(float seconds)
    {
        internal readonly float seconds = seconds;
    }

    /// <summary>
    /// No gravity here: only linearVelocity moves a body, unlike Unity, where gravityScale defaults
    /// to 1.
    /// </summary>
    public class Rigidbody2D : Component
    {
        public Vector2 linearVelocity;

        public float rotation => transform.rotation.angle;

        public void MoveRotation(float angle) => transform.rotation = Quaternion.Euler(0f, 0f, angle);
    }

    public class Collider2D : Behaviour;

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    // An orthographic camera of size 5 on a 1920x1080 screen: 108 pixels a unit.
    public class Camera : Behaviour
    {
        /// <summary>
        /// Takes the first active object with any Camera; Unity also requires the MainCamera tag.
        /// </summary>
        public static Camera main => Engine.Objects.Where(o => o.activeSelf).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        public Vector3 ScreenToWorldPoint(Vector3 position) => transform.position + new Vector3((position.x - 960f) / 108f, (position.y - 540f) / 108f, position.z);
    }

    public class AudioSource : Behaviour
    {
        bool paused;
        public bool isPlaying { get; private set; }

        public void Play() => Change(true, false, "sound: ");
        public void Stop() => Change(false, false, "sound stopped: ");

        public void Pause()
        {
            if (isPlaying) Change(false, true, "sound paused: ");
        }

        public void UnPause()
        {
            if (paused) Change(true, false, "sound resumed: ");
        }

        void Change(bool playing, bool pausing, string line)
        {
            isPlaying = playing;
            paused = pausing;
            Console.WriteLine(line + gameObject.name);
        }
    }

    public class ParticleSystem : Component
    {
        public void Play() => Console.WriteLine("particles: " + gameObject.name);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.pending = sceneName;
    }
}

namespace UnityEngine.UI
{
    public class Slider : Behaviour
    {
        public float value;
    }
}
