// Stand-in for the Unity engine, written for this project: input, time, cursor, scenes, logging and the
// plain components (animation, camera, audio, UI, text, navigation) that the game's scripts call. It
// renders, plays and navigates nothing; each part keeps the values that the scripts set and read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum KeyCode { B, E, M, F7, Tab, Escape }

    public enum CursorLockMode { None, Locked, Confined }

    // Answers what the host set for the current frame.
    public static class Input
    {
        public static Vector2 mouseScrollDelta => Host.Scroll;

        public static bool GetKeyDown(KeyCode key) => Host.Keys.Contains(key);
        public static bool GetButtonDown(string buttonName) => Host.Buttons.Contains(buttonName);
        public static float GetAxis(string axisName) => Host.Axes.TryGetValue(axisName, out float value) ? value : 0;
        public static float GetAxisRaw(string axisName) => GetAxis(axisName);
    }

    public static class Time
    {
        public static float deltaTime => Host.DeltaTime;
        public static float fixedDeltaTime => 0.02f;
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
        public static CursorLockMode lockState { get; set; }
    }

    public static class Application
    {
        public static void Quit()
        {
            Host.QuitAsked = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        // Nothing is drawn: there is no renderer.
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60;
    }

    public class AudioSource : Behaviour
    {
        float level = 1;

        public float volume { get => level; set => level = Mathf.Clamp01(value); }
    }

    public class Canvas : Behaviour { }

    public class Sprite : Object { }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }
    }
}

namespace UnityEngine.SceneManagement
{
    // There are no scene files: the scene asked for is recorded for the host.
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Host.Scene = sceneName;
        }
    }
}

namespace UnityEngine.AI
{
    // Keeps its destination; it does not move the agent.
    public class NavMeshAgent : Behaviour
    {
        public float speed { get; set; } = 3.5f;
        public Vector3 destination { get; private set; }

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.Behaviour
    {
        public string text { get; set; }
    }
}
