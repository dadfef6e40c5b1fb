// Stand-ins for UnityEngine's Time, Screen, Input, KeyCode, Debug, Application, Resources and
// TextAsset. Frames are fixed steps of 0.02 s on a 640 x 960 screen; Resources reads text files
// from the Resources folder beside the program.
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public const float step = 0.02f;
        public static float deltaTime { get { return step; } }
        public static float time { get { return Engine.frame * step; } }
    }

    public static class Screen
    {
        public static int width { get { return 640; } }
        public static int height { get { return 960; } }
    }

    public enum KeyCode
    {
        Escape = 27,
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) { return Engine.keysDown.Contains(key); }
    }

    public static class Debug
    {
        public static void Log(object message) { System.Console.WriteLine(message); }
        public static void LogError(object message) { System.Console.WriteLine(message); }
    }

    public static class Application
    {
        /// <summary>At the end of the frame, replaces the scene with scene n.</summary>
        public static void LoadLevel(int n) { Engine.pendingLevel = n; }

        public static void Quit() { Engine.quitting = true; }
    }

    public class TextAsset : Object
    {
        public string text;

        public override string ToString() { return text; }
    }

    public static class Resources
    {
        /// <summary>Resources/NAME.txt beside the program as a TextAsset, or null.</summary>
        public static Object Load(string path)
        {
            string file = Path.Combine(System.AppContext.BaseDirectory, "Resources", path + ".txt");
            if (!File.Exists(file)) return null;
            return new TextAsset { name = path, text = File.ReadAllText(file) };
        }
    }
}
