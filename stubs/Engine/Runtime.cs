// Stand-in for the game engine's runtime services (Time, Debug, Screen, Application, Input,
// SceneManager, WaitForSeconds): only the members that src/ calls. Application records OpenURL
// and Quit instead of leaving the program; the host may point persistentDataPath elsewhere.
using System;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now;
        public static float time => (float)now;
        public static float deltaTime { get; private set; }
        public static float timeScale = 1f;

        internal static void Advance(float step)
        {
            deltaTime = step * timeScale;
            now += deltaTime;
        }
        internal static void Reset() { now = 0; deltaTime = 0f; timeScale = 1f; }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 1280 by 720; Unity reports the real screen or window size.
        /// </summary>
        public static int width => 1280;
        public static int height => 720;
    }

    public enum SystemLanguage { English, Russian, Unknown }

    public static class Application
    {
        internal static string openedURL;
        internal static bool quitCalled;
        public static string persistentDataPath = Directory.CreateDirectory(
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "game")).FullName;

        /// <summary>
        /// Any other UI culture gives Unknown; Unity's enum has values for many more languages.
        /// </summary>
        public static SystemLanguage systemLanguage =>
            CultureInfo.CurrentUICulture.TwoLetterISOLanguageName switch { "ru" => SystemLanguage.Russian, "en" => SystemLanguage.English, _ => SystemLanguage.Unknown };

        public static void OpenURL(string url) => openedURL = url;
        public static void Quit() => quitCalled = true;
        internal static void Reset() { openedURL = null; quitCalled = false; }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => EngineHost.IsDown(key);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => EngineHost.LoadScene(sceneBuildIndex);
        public static Scene GetActiveScene() => new Scene { buildIndex = EngineHost.activeScene };
    }
}
