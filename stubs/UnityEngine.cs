// Stand-in for the Unity engine, the host: only what AdsManager and AdsTypeAndDefaultSetting call
// and what the host does for them. Frames run one per Engine.RunFrame call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The host's loop: what an SDK reports later waits for the next frame.
    /// </summary>
    public static class Engine
    {
        static List<Action> nextFrame;

        internal static void NextFrame(Action action) => (nextFrame ??= new List<Action>()).Add(action);

        public static void RunFrame()
        {
            var now = nextFrame ?? new List<Action>();
            nextFrame = null;
            foreach (var action in now) action();
        }

        /// <summary>
        /// Destroys every object and sets the stand-ins' state back to how a new game starts.
        /// </summary>
        public static void Reset()
        {
            foreach (var gameObject in GameObject.All()) Object.Destroy(gameObject);
            foreach (var type in typeof(Engine).Assembly.GetTypes())
                foreach (var field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                    if (!field.IsLiteral && !field.IsInitOnly && !type.ContainsGenericParameters) field.SetValue(null, null);
        }
    }

    public class Object
    {
        bool destroyed;

        /// <summary>
        /// Destruction here is immediate, OnDestroy included. Unity delays the actual destruction
        /// until after the current frame's update.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (!obj) return;
            obj.destroyed = true;
            if (obj is GameObject gameObject)
                foreach (var component in gameObject.components) Destroy(component);
            if (obj is MonoBehaviour behaviour) behaviour.Call("OnDestroy", null);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            var gameObject = target as GameObject ?? ((Component)target).gameObject;
            gameObject.kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object =>
            GameObject.All().SelectMany(g => g.components).OfType<T>().FirstOrDefault(c => c);

        // Unity's null test: a destroyed object equals null.
        public static bool operator ==(Object x, Object y) =>
            x is null || x.destroyed ? y is null || y.destroyed : ReferenceEquals(x, y);

        public static bool operator !=(Object x, Object y) => !(x == y);

        public static implicit operator bool(Object obj) => obj != null;

        public override bool Equals(object other) => base.Equals(other);

        public override int GetHashCode() => base.GetHashCode();
    }

    public class GameObject : Object
    {
        static List<GameObject> scene;
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        public string name;

        public GameObject(string name)
        {
            this.name = name;
            (scene ??= new List<GameObject>()).Add(this);
        }

        internal static List<GameObject> All() => (scene ??= new List<GameObject>()).Where(g => g).ToList();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            // Only Awake is called here, and Start is never called. Unity calls Start before a
            // component's first frame update.
            component.Call("Awake", null);
            return component;
        }

        public void SendMessage(string methodName, object value)
        {
            bool received = false;
            foreach (var component in components.ToList()) received |= component.Call(methodName, value);
            if (!received) Console.WriteLine("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name) => All().FirstOrDefault(g => g.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        internal bool Call(string methodName, object value)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (!this || method == null) return false;
            var args = method.GetParameters().Length == 0 ? null : new[] { value };
            method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
            return true;
        }
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message) => Console.WriteLine(message);
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> prefs;

        static Dictionary<string, string> Prefs => prefs ??= new Dictionary<string, string>();

        public static void SetString(string key, string value) => Prefs[key] = value;

        public static string GetString(string key) => Prefs.TryGetValue(key, out var value) ? value : "";

        public static void DeleteKey(string key) => Prefs.Remove(key);
    }

    public static class Application
    {
        public static event Action quitting;

        public static void Quit()
        {
            Console.WriteLine("Application.Quit: the game quits");
            quitting?.Invoke();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        static int active;

        public static Scene GetActiveScene() => new Scene { buildIndex = active };

        /// <summary>
        /// The new scene replaces the old one within this call. In Unity, LoadScene finishes on the
        /// next frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            foreach (var gameObject in GameObject.All())
                if (!gameObject.kept) Object.Destroy(gameObject);
            active = sceneBuildIndex;
            Console.WriteLine("Scene " + sceneBuildIndex + " loaded");
        }
    }
}
