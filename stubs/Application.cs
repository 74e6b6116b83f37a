// Stand-in for Unity's Application, its Android bridge (AndroidJavaClass, AndroidJavaObject: only the
// Intent calls that the share button makes) and its scene loading (SceneManager, Scene,
// AsyncOperation). URLs and started activities are printed, not opened. Scenes are not written: on
// sceneLoaded whoever plays the game builds the scene's objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Application
    {
        public static string identifier = "com.example.platformer";
        public static string companyName = "example";

        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

        public static void LoadLevel(string name) => SceneManager.LoadScene(name);
    }

    /// <summary>A Java object: the calls made on it are kept, and printed by startActivity.</summary>
    public class AndroidJavaObject
    {
        protected readonly string className;
        readonly List<string> calls = new List<string>();

        public AndroidJavaObject(string className) { this.className = className; }

        public T Call<T>(string methodName, params object[] args)
        {
            calls.Add(methodName + "(" + string.Join(", ", args) + ")");
            return (T)(object)this;
        }

        public void Call(string methodName, params object[] args)
        {
            if (methodName == "startActivity") Console.WriteLine("startActivity " + args[0]);
        }

        public override string ToString() => className + string.Concat(calls.Select(c => "." + c));
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        static readonly Dictionary<string, string> constants = new Dictionary<string, string>
        {
            ["ACTION_SEND"] = "android.intent.action.SEND",
            ["EXTRA_SUBJECT"] = "android.intent.extra.SUBJECT",
            ["EXTRA_TEXT"] = "android.intent.extra.TEXT",
        };
        public AndroidJavaClass(string className) : base(className) { }

        public T GetStatic<T>(string fieldName) =>
            (T)(fieldName == "currentActivity" ? new AndroidJavaObject("android.app.Activity") : (object)constants[fieldName]);

        public T CallStatic<T>(string methodName, params object[] args) => new AndroidJavaObject(className).Call<T>(methodName, args);
    }

    /// <summary>Progress rises over frames to 0.9; then the scene loads and isDone is true.</summary>
    public class AsyncOperation
    {
        public float progress { get; private set; }
        public bool isDone { get; private set; }

        internal IEnumerator Load(string sceneName)
        {
            do { progress = Math.Min(0.9f, progress + 0.3f); yield return null; } while (progress < 0.9f);
            SceneManager.LoadScene(sceneName);
            isDone = true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public record struct Scene(string name, int buildIndex);

    public static class SceneManager
    {
        // A scene's build index is the order in which its name was first loaded.
        static readonly List<string> buildOrder = new List<string>();
        static Scene active;

        public static event Action<Scene> sceneLoaded;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(int sceneBuildIndex) => LoadScene(buildOrder[sceneBuildIndex]);

        public static void LoadScene(string sceneName)
        {
            foreach (var g in GameObject.all.ToList()) g.DestroyNow();
            if (!buildOrder.Contains(sceneName)) buildOrder.Add(sceneName);
            active = new Scene(sceneName, buildOrder.IndexOf(sceneName));
            sceneLoaded?.Invoke(active);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var operation = new AsyncOperation();
            Engine.Step(null, operation.Load(sceneName));
            return operation;
        }
    }
}
