// Stand-in for the phone as Unity shows it to the game: Application (an Android device, its data
// folder, the store's web pages, quitting), Resources (text files beside the game assembly), Debug
// (the game's log, on standard output) and Handheld (vibration, logged).
using System;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Application
    {
        static string dataPath;

        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static bool isEditor => false;

        // A folder of the stand-in's, made on demand; tests point it at their own folder.
        public static string persistentDataPath
        {
            get
            {
                string path = dataPath ?? Path.Combine(AppContext.BaseDirectory, "persistentDataPath");
                Directory.CreateDirectory(path);
                return path;
            }
            set => dataPath = value;
        }

        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);

        // The scene loads at the end of this frame.
        public static void LoadLevel(string name) => SceneManager.pending = name;

        public static void Quit()
        {
            foreach (GameObject g in Engine.objects.ToList()) g.SendMessage("OnApplicationQuit", null, SendMessageOptions.DontRequireReceiver);
            Engine.running = false;
        }
    }

    public enum RuntimePlatform { Android, IPhonePlayer, WindowsEditor, OSXPlayer }

    public class TextAsset : Object
    {
        public string text;
    }

    public static class Resources
    {
        // Resources/<path>.txt beside the game assembly, else null.
        public static Object Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            return File.Exists(file) ? new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) } : null;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        internal static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Handheld
    {
        public static void Vibrate() => Debug.Log("Vibrate");
    }
}
