// Stand-in for the Unity engine: frames, time, coroutines, saved settings and scenes.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal static List<(float time, IEnumerator routine)> coroutines = new List<(float, IEnumerator)>();
        internal static List<(float time, Object obj)> destroys = new List<(float, Object)>();

        // One frame: Awake and Start on behaviours not yet started, Update on all, then what has come due.
        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            List<MonoBehaviour> fresh = Active().Where(b => !b.started).ToList();
            fresh.ForEach(b => Call(b, "Awake"));
            fresh.ForEach(b => { b.started = true; Call(b, "Start"); });
            Active().ForEach(b => Call(b, "Update"));
            // Unlike Unity, a routine that yields anything but WaitForSeconds comes due again
            // within this same frame, and its coroutines keep running after their object is
            // deactivated.
            foreach (var due in coroutines.FindAll(c => c.time <= Time.time))
            {
                coroutines.Remove(due);
                Resume(due.routine);
            }
            foreach (var due in destroys.FindAll(d => d.time <= Time.time))
            {
                destroys.Remove(due);
                Object.Destroy(due.obj);
            }
        }

        static List<MonoBehaviour> Active() =>
            GameObject.loaded.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        internal static void Call(MonoBehaviour behaviour, string method, params object[] args)
        {
            behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                coroutines.Add((Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0), routine));
            }
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float timeScale = 1, deltaTime, time;
    }

    public static class Random
    {
        public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) => ints.GetValueOrDefault(key);
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void DeleteAll() { ints.Clear(); }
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
        static Scene active;

        public static Scene GetActiveScene() => active;

        // Leaves the scene: its objects, their coroutines and timed destroys go. The new scene's objects are built by the caller.
        public static void LoadScene(string sceneName)
        {
            GameObject.loaded.Clear();
            PlayerLoop.coroutines.Clear();
            PlayerLoop.destroys.Clear();
            active.name = sceneName;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour { }
}
