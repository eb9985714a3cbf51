// Stand-in for Unity's services: PlayerPrefs (in memory), Application (levels and quitting), SceneManager,
// Resources (the art is not here: a blank placeholder), Analytics (logged), the Android bridge (no Java
// VM: calls are logged) and the attributes the scripts carry.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void Save() { }
        public static void DeleteAll() => ints.Clear();
    }

    public static class Application
    {
        /// <summary>Set by Quit; the host reads it.</summary>
        public static bool quitting;

        /// <summary>Makes the level the active scene and unloads the objects of the old one.</summary>
        public static void LoadLevel(int index)
        {
            SceneManagement.SceneManager.buildIndex = index;
            GameObject.scene.Clear();
        }

        public static void Quit() => quitting = true;
    }

    public static class Resources
    {
        /// <summary>A blank placeholder named after the asset, outside the scene.</summary>
        public static Object Load(string path) => new GameObject(path.Substring(path.LastIndexOf('/') + 1), false);
    }

    public class AndroidJavaObject { }

    public class AndroidJavaClass : AndroidJavaObject
    {
        readonly string className;

        public AndroidJavaClass(string className) { this.className = className; }

        public T GetStatic<T>(string fieldName) => default;

        public void CallStatic(string methodName, params object[] args) =>
            Debug.Log("AndroidJavaClass " + className + "." + methodName + " (no Java VM here)");
    }

    public class ExecuteInEditMode : Attribute { }

    public class RequireComponent : Attribute
    {
        public RequireComponent(Type requiredComponent) { }
    }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}

namespace UnityEngine.SceneManagement
{
    public record struct Scene(int buildIndex);

    public static class SceneManager
    {
        internal static int buildIndex;

        public static Scene GetActiveScene() => new Scene(buildIndex);
    }
}

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData) =>
            Debug.Log("Analytics " + customEventName + " {" + string.Join(", ", (eventData ?? new Dictionary<string, object>()).Select(p => p.Key + "=" + p.Value)) + "}");
    }
}
