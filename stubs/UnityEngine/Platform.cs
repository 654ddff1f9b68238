// Stand-in for UnityEngine's player services: Time, Debug, Application, Screen, Input, PlayerPrefs,
// ScriptableObject with Resources and JsonUtility, and the inspector attributes the game's scripts carry.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static int frameCount { get; private set; }
		internal static void advance(float step) { deltaTime = step; time += deltaTime; frameCount++; }
		internal static void reset() { time = 0f; deltaTime = 0f; frameCount = 0; }
	}

	public static class Debug
	{
		/// <summary>The player log: where the scripts' Debug output goes (standard error when UNITY_LOG is set).</summary>
		public static TextWriter PlayerLog = Environment.GetEnvironmentVariable("UNITY_LOG") != null ? Console.Error : TextWriter.Null;
		/// <summary>Errors and exceptions logged since the start, as the player's console would show them.</summary>
		public static readonly List<string> Errors = new List<string>();

		public static void Log(object message) { PlayerLog.WriteLine(message); }
		public static void LogError(object message) { Errors.Add("" + message); PlayerLog.WriteLine("Error: " + message); }
		public static void LogException(Exception e) { Errors.Add(e.ToString()); PlayerLog.WriteLine(e); }
	}

	public enum RuntimePlatform
	{
		OSXEditor, OSXPlayer, WindowsPlayer, OSXWebPlayer, OSXDashboardPlayer, WindowsWebPlayer, WindowsEditor,
		IPhonePlayer, Android, LinuxPlayer, LinuxEditor, WebGLPlayer
	}

	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
		Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean,
		Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian,
		Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, Unknown
	}

	public static class Application
	{
		/// <summary>
		/// Fixed at LinuxPlayer and English in this stub, where Unity reports the platform and
		/// language the player actually runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
		/// <summary>Set once Quit is called: the host ends the run.</summary>
		public static bool isQuitting { get; internal set; }
		/// <summary>
		/// Only sets isQuitting in this stub; in Unity, Quit shuts the player down, and it is
		/// ignored in the editor.
		/// </summary>
		public static void Quit() { isQuitting = true; }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed, writable fields in this stub, where Unity's Screen.width and Screen.height are
		/// read-only and report the current window size.
		/// </summary>
		public static int width = 1136;
		public static int height = 640;
	}

	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space, UpArrow, DownArrow, RightArrow, LeftArrow,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Mouse0, Mouse1, Mouse2
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>The keyboard and mouse: the host presses keys for a frame and holds the mouse; there are no touches.</summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
		public static Vector3 mousePosition;

		/// <summary>The host: the key goes down this frame and up at its end.</summary>
		public static void PressKey(KeyCode key) { down.Add(key); held.Add(key); }
		/// <summary>The host: the key (or mouse button, KeyCode.Mouse0..2) goes down and stays held.</summary>
		public static void HoldKey(KeyCode key) { if (held.Add(key)) down.Add(key); }
		/// <summary>The host: a held key is let go.</summary>
		public static void ReleaseKey(KeyCode key) { if (held.Remove(key)) up.Add(key); }
		internal static void EndFrame()
		{
			foreach (KeyCode k in down)
				if (k < KeyCode.Mouse0)
				{
					held.Remove(k);
					up.Add(k);
				}
			down.Clear();
			up.RemoveWhere(k => !heldLastFrame.Contains(k));
			heldLastFrame.Clear();
			heldLastFrame.UnionWith(held);
			heldLastFrame.UnionWith(up);
		}
		static readonly HashSet<KeyCode> heldLastFrame = new HashSet<KeyCode>();

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key) && !held.Contains(key); }
		/// <summary>
		/// Only Fire1 is known here, and it maps to Mouse0 alone; Unity reads buttons from the
		/// Input Manager, and like this stub throws for a name that is not set up.
		/// </summary>
		static KeyCode button(string name)
		{
			if (string.Equals(name, "Fire1", StringComparison.Ordinal))
				return KeyCode.Mouse0;
			throw new ArgumentException("Input Button " + name + " is not setup.");
		}
		public static bool GetButton(string name) { return GetKey(button(name)); }
		public static bool GetButtonDown(string name) { return GetKeyDown(button(name)); }
		public static bool GetButtonUp(string name) { return GetKeyUp(button(name)); }
		/// <summary>
		/// Always empty in this stub, unlike Unity, which returns the touches of the current frame.
		/// </summary>
		public static Touch[] touches { get { return new Touch[0]; } }
	}

	/// <summary>Saved preferences, kept in a text file (one "type key value" line each) that a later run reads.</summary>
	public static class PlayerPrefs
	{
		/// <summary>Where the preferences are kept: $PLAYERPREFS_PATH, else ~/.config/unity3d/BlueLineEndlessRunner/PlayerPrefs.txt.</summary>
		public static string FilePath = Environment.GetEnvironmentVariable("PLAYERPREFS_PATH")
			?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "unity3d", "BlueLineEndlessRunner", "PlayerPrefs.txt");

		static Dictionary<string, object> prefs;
		static string loadedFrom;

		/// <summary>A new start of the player reads the file anew.</summary>
		internal static void Forget() { prefs = null; }

		static Dictionary<string, object> all()
		{
			if (prefs != null && loadedFrom == FilePath)
				return prefs;
			prefs = new Dictionary<string, object>();
			loadedFrom = FilePath;
			if (File.Exists(FilePath))
				foreach (string line in File.ReadAllLines(FilePath))
				{
					string[] p = line.Split(new[] { '\t' }, 3);
					if (p.Length < 3)
						continue;
					string key = Uri.UnescapeDataString(p[1]);
					string value = Uri.UnescapeDataString(p[2]);
					if (p[0] == "int")
						prefs[key] = int.Parse(value, CultureInfo.InvariantCulture);
					else if (p[0] == "float")
						prefs[key] = float.Parse(value, CultureInfo.InvariantCulture);
					else
						prefs[key] = value;
				}
			return prefs;
		}

		/// <summary>
		/// Every set writes the whole file at once in this stub, where Unity keeps changes in
		/// memory until Save is called or the player quits.
		/// </summary>
		static void set(string key, object value) { all()[key] = value; Save(); }
		static T get<T>(string key, T defaultValue)
		{
			object v;
			return all().TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
		}

		public static void SetInt(string key, int value) { set(key, value); }
		public static void SetFloat(string key, float value) { set(key, value); }
		public static void SetString(string key, string value) { set(key, value ?? string.Empty); }
		public static int GetInt(string key, int defaultValue) { return get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue) { return get(key, defaultValue); }
		public static string GetString(string key, string defaultValue) { return get(key, defaultValue); }

		public static void Save()
		{
			string dir = Path.GetDirectoryName(FilePath);
			if (!string.IsNullOrEmpty(dir))
				Directory.CreateDirectory(dir);
			File.WriteAllLines(FilePath, all().Select(p =>
				(p.Value is int ? "int" : p.Value is float ? "float" : "string") + "\t" + Uri.EscapeDataString(p.Key) + "\t"
				+ Uri.EscapeDataString(Convert.ToString(p.Value, CultureInfo.InvariantCulture))));
		}
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
		public static ScriptableObject CreateInstance(Type type) { return (ScriptableObject)Activator.CreateInstance(type, true); }
	}

	/// <summary>Assets shipped with the player: a ScriptableObject is read from Resources/NAME.json beside the program.</summary>
	public static class Resources
	{
		public static T Load<T>(string path) where T : ScriptableObject
		{
			// Reads a JSON file in this stub, where Unity loads the asset from the player's built
			// resources; both give null when nothing is found.
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
			if (!File.Exists(file))
				return null;
			T asset = ScriptableObject.CreateInstance<T>();
			asset.name = Path.GetFileName(path);
			JsonUtility.FromJsonOverwrite(File.ReadAllText(file), asset);
			return asset;
		}
	}

	public static class JsonUtility
	{
		public static void FromJsonOverwrite(string json, object target)
		{
			using (JsonDocument doc = JsonDocument.Parse(json))
				fill(doc.RootElement, target);
		}

		static void fill(JsonElement e, object target)
		{
			foreach (JsonProperty p in e.EnumerateObject())
			{
				// Any instance field, public or private, is filled by name in this stub, whereas
				// Unity's JsonUtility fills only public fields and those marked SerializeField.
				FieldInfo f = target.GetType().GetField(p.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (f != null)
					f.SetValue(target, read(p.Value, f.FieldType));
			}
		}

		static object read(JsonElement e, Type t)
		{
			if (t == typeof(string))
				return e.GetString();
			if (t.IsEnum)
				return Enum.ToObject(t, e.GetInt32());
			if (t.IsPrimitive)
				return Convert.ChangeType(e.GetRawText() == "true" ? 1 : e.GetRawText() == "false" ? 0 : (object)e.GetDouble(), t, CultureInfo.InvariantCulture);
			if (t.IsArray)
			{
				JsonElement[] items = e.EnumerateArray().ToArray();
				Array a = Array.CreateInstance(t.GetElementType(), items.Length);
				for (int i = 0; i < items.Length; i++)
					a.SetValue(read(items[i], t.GetElementType()), i);
				return a;
			}
			object o = Activator.CreateInstance(t, true);
			fill(e, o);
			return o;
		}
	}

	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Method)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public sealed class HeaderAttribute : Attribute
	{
		public readonly string header;
		public HeaderAttribute(string header) { this.header = header; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0, m_Type1, m_Type2;
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
		public RequireComponent(Type requiredComponent, Type requiredComponent2) : this(requiredComponent) { m_Type1 = requiredComponent2; }
		public RequireComponent(Type requiredComponent, Type requiredComponent2, Type requiredComponent3) : this(requiredComponent, requiredComponent2) { m_Type2 = requiredComponent3; }
	}
}

namespace UnityEngine.UI
{
	// The scripts import UnityEngine.UI and use nothing of it; a namespace needs a type to exist.
	public static class UINamespace { }
}
