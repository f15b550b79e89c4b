// Stand-in for the Unity engine's services and devices (Time, Input, Debug, Application, Screen,
// QualitySettings, WaitForSeconds, UnityEngine.Analytics): each device prints one line.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get { return (float)Engine.now; } }
	}

	public static class Input
	{
		// The host sets where the mouse is; a click or tap presses the button for the next frame.
		public static Vector3 mousePosition;
		internal static bool pressed;
		public static bool GetMouseButtonDown(int button) { return button == 0 && pressed; }
	}

	public class Logger
	{
		public bool logEnabled = true;
	}

	public static class Debug
	{
		public static readonly Logger unityLogger = new Logger();
		public static void Log(object message) { if (unityLogger.logEnabled) Console.Error.WriteLine(message); }
		public static void LogError(object message) { if (unityLogger.logEnabled) Console.Error.WriteLine("error: " + message); }
	}

	public static class Application
	{
		public static int targetFrameRate = -1;
		// Where saved data goes: the working directory unless the host or a test sets another.
		public static string persistentDataPath = Environment.CurrentDirectory;
		public static bool isQuitting;

		public static void Quit() { isQuitting = true; Console.WriteLine("quit"); }
		public static void OpenURL(string url) { Console.WriteLine("open url: " + url); }
	}

	public static class Screen
	{
		static bool full;
		public static bool fullScreen { get { return full; } set { full = value; Console.WriteLine("full screen: " + (value ? "on" : "off")); } }
	}

	public static class QualitySettings
	{
		static int vSync = 1;
		public static int vSyncCount { get { return vSync; } set { vSync = value; Console.WriteLine("vsync: " + value); } }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}

namespace UnityEngine.Analytics
{
	public static class Analytics
	{
		public static bool enabled;
	}

	public static class AnalyticsEvent
	{
		public static void Custom(string customEventName, IDictionary<string, object> eventData = null)
		{
			if (!Analytics.enabled) return;
			string data = eventData == null ? "" : " {" + string.Join(", ", eventData.Select(e => e.Key + ": " + e.Value)) + "}";
			Console.WriteLine("analytics: " + customEventName + data);
		}
	}
}

// Named in `using` lines only.
namespace UnityEngine.SceneManagement { }
namespace UnityEngine.EventSystems { }
