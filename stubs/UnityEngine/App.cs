// Stand-in for the Unity engine: application, settings, time, screen, device input and WWW.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;

namespace UnityEngine {
	public static class Application {
		public static string loadedLevelName = "";
		// Set by Quit, last URL opened: for the host to read.
		public static bool quitting;
		public static string lastURL;
		// The scene is emptied at the end of the frame; the host builds the next one.
		public static void LoadLevel(string name) {
			// Unity changes loadedLevelName only after the new level has loaded. This stub sets it
			// at once, so code that runs after LoadLevel in the same frame already reads the new
			// name.
			loadedLevelName = name;
			Engine.levelToLoad = name;
		}
		public static void Quit() { quitting = true; }
		public static void OpenURL(string url) {
			// Unity opens the URL in the system browser, but this stub only prints it and keeps it
			// in lastURL.
			Console.WriteLine(url);
			lastURL = url;
		}
		// Writes an empty placeholder file.
		public static void CaptureScreenshot(string filename) { File.WriteAllBytes(filename, new byte[0]); }
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Values live in memory for this run only. Unity saves PlayerPrefs, so they survive a
		/// restart.
		/// </summary>
		static Dictionary<string, object> values = new Dictionary<string, object>();
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key) { return values.ContainsKey(key) ? (int)values[key] : 0; }
		public static string GetString(string key) { return values.ContainsKey(key) ? (string)values[key] : ""; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		/// <summary>
		/// These draw nothing here, while Unity draws the line or ray in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
		public static void DrawRay(Vector3 start, Vector3 dir) { }
	}

	public static class Time {
		public static float deltaTime, fixedDeltaTime = 0.02f, time;
	}

	public static class Screen {
		/// <summary>
		/// The size is fixed at 800 by 480 here, while Unity reports the real screen or window
		/// size.
		/// </summary>
		public static int width = 800, height = 480;
	}

	public enum KeyCode { Space, Escape, E, Q, LeftShift, F12 }

	public struct Touch {
		public Vector2 position;
	}

	// Device input as the host sets it; a key or button that changes is down or up for that frame.
	public static class Input {
		static HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
		static HashSet<int> buttons = new HashSet<int>(), buttonsDown = new HashSet<int>();
		static Dictionary<string, float> axes = new Dictionary<string, float>();
		static List<Touch> touches = new List<Touch>();
		public static Vector3 mousePosition, acceleration;
		public static string inputString = "";

		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
		public static bool GetMouseButton(int button) { return buttons.Contains(button); }
		public static bool GetMouseButtonDown(int button) { return buttonsDown.Contains(button); }
		public static float GetAxis(string axisName) { return axes.ContainsKey(axisName) ? axes[axisName] : 0; }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }

		public static void SetKey(KeyCode key, bool held) {
			if (held && keys.Add(key)) keysDown.Add(key);
			if (!held && keys.Remove(key)) keysUp.Add(key);
		}
		public static void SetMouseButton(int button, bool held) {
			if (held && buttons.Add(button)) buttonsDown.Add(button);
			if (!held) buttons.Remove(button);
		}
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
		public static void SetTouches(params Vector2[] positions) {
			touches.Clear();
			foreach (Vector2 p in positions) touches.Add(new Touch { position = p });
		}
		internal static void EndFrame() {
			keysDown.Clear();
			keysUp.Clear();
			buttonsDown.Clear();
			inputString = "";
		}
		internal static void Reset() {
			EndFrame();
			keys.Clear();
			buttons.Clear();
			axes.Clear();
			touches.Clear();
			mousePosition = acceleration = Vector3.zero;
		}
	}

	public class WWWForm {
		internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }
	}

	// Real HTTP, done before the constructor returns: a form POST with a form, else a GET.
	public class WWW {
		static HttpClient client = new HttpClient();
		public string text = "", error;
		public bool isDone;

		public WWW(string url) : this(url, null) { }
		public WWW(string url, WWWForm form) {
			try {
				// Unity's WWW downloads in the background and sets isDone later, so a coroutine
				// that yields on it waits. Here the .Result calls block, and the reply or error is
				// already set when the constructor returns.
				HttpResponseMessage response = form == null ? client.GetAsync(url).Result : client.PostAsync(url, new FormUrlEncodedContent(form.fields)).Result;
				text = response.Content.ReadAsStringAsync().Result;
				if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			} catch (Exception e) {
				error = e.GetBaseException().Message;
			}
			isDone = true;
		}
		public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
	}
}
