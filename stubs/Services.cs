// Stand-in for the game engine's services (UnityEngine, UnityEngine.SceneManagement): PlayerPrefs kept in a file,
// Resources (prefabs the host registers, text files beside the build), scene loading, input fed by the host,
// Application, Debug, JsonUtility, Social (nobody signed in), WWW (a real HTTP GET) and the phone's Java bridge.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	/// <summary>Prefs live in prefs.json in the folder named by CRICKET_DATA (default: ~/.cricket), so they last between runs.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string[]> prefs;

		public static string Folder
		{
			get
			{
				string dir = Environment.GetEnvironmentVariable("CRICKET_DATA");
				if (string.IsNullOrEmpty(dir)) dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".cricket");
				Directory.CreateDirectory(dir);
				return dir;
			}
		}
		static string File => Path.Combine(Folder, "prefs.json");
		static Dictionary<string, string[]> Prefs => prefs ??= System.IO.File.Exists(File)
			? JsonSerializer.Deserialize<Dictionary<string, string[]>>(System.IO.File.ReadAllText(File))
			: new Dictionary<string, string[]>();

		static string Get(string key, string type) => Prefs.TryGetValue(key, out string[] v) && v[0] == type ? v[1] : null;
		static void Set(string key, string type, string value)
		{
			Prefs[key] = new[] { type, value };
			Save();
		}
		public static int GetInt(string key) => int.TryParse(Get(key, "int"), out int v) ? v : 0;
		public static float GetFloat(string key) => float.TryParse(Get(key, "float"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float v) ? v : 0f;
		public static string GetString(string key) => Get(key, "string") ?? "";
		public static void SetInt(string key, int value) => Set(key, "int", value.ToString());
		public static void SetFloat(string key, float value) => Set(key, "float", value.ToString(System.Globalization.CultureInfo.InvariantCulture));
		public static void SetString(string key, string value) => Set(key, "string", value);
		public static void Save() => System.IO.File.WriteAllText(File, JsonSerializer.Serialize(Prefs));
		public static IEnumerable<string> Lines() => Prefs.OrderBy(p => p.Key, StringComparer.Ordinal).Select(p => p.Key + " = " + p.Value[1]);
	}

	public static class Resources
	{
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

		/// <summary>The host registers a prefab: it becomes a template outside every scene.</summary>
		public static void Register(string name, GameObject prefab)
		{
			Engine.MakeTemplate(prefab);
			prefabs[name] = prefab;
		}

		/// <summary>A registered prefab, else a text file in Resources/ beside the build, else null (missing art).</summary>
		public static Object Load(string name)
		{
			if (prefabs.TryGetValue(name, out GameObject prefab)) return prefab;
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources");
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, name + ".*").FirstOrDefault() : null;
			return file == null ? null : new TextAsset { name = name, text = System.IO.File.ReadAllText(file) };
		}
	}

	public enum KeyCode { Escape, LeftArrow, RightArrow, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad8 }

	public enum TouchPhase { Began, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>The host presses keys and moves fingers for one frame at a time.</summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static readonly List<Touch> fingers = new List<Touch>();
		public static bool GetKey(KeyCode key) => keys.Contains(key);
		public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
		public static int touchCount => fingers.Count;
		public static Touch[] touches => fingers.ToArray();
		public static void Press(KeyCode key) => keys.Add(key);
		public static void AddTouch(Touch touch) => fingers.Add(touch);
		internal static void EndFrame()
		{
			keys.Clear();
			fingers.Clear();
		}
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		static NetworkReachability? reachability;
		public static int targetFrameRate;
		public static bool runInBackground;
		public static string bundleIdentifier => "com.example.cricket";
		public static string dataPath => AppContext.BaseDirectory;
		/// <summary>Reachable when a network interface other than loopback is up; a test may set it.</summary>
		public static NetworkReachability internetReachability
		{
			get => reachability ?? (NetworkInterface.GetAllNetworkInterfaces().Any(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
				? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable);
			set => reachability = value;
		}
		public static void Quit()
		{
			Engine.QuitRequested = true;
			Engine.Print("[quit]");
		}
		public static void CancelQuit() => Engine.QuitRequested = false;
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Print("[log] " + message);
		public static void LogError(object message) => Engine.Print("[error] " + message);
	}

	/// <summary>Public fields to and from JSON, as the engine's JsonUtility does.</summary>
	public static class JsonUtility
	{
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
		public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
		public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
	}

	/// <summary>The platform's social service as it answers when nobody is signed in: every report fails.</summary>
	public static class Social
	{
		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Engine.Print("[social] score " + score + " for " + board + ": not signed in");
			callback?.Invoke(false);
		}
		public static void ReportProgress(string achievement, double progress, Action<bool> callback)
		{
			Engine.Print("[social] progress " + progress + " on " + achievement + ": not signed in");
			callback?.Invoke(false);
		}
		public static void ShowLeaderboardUI() => Engine.Print("[social] leaderboards: not signed in");
		public static void ShowAchievementsUI() => Engine.Print("[social] achievements: not signed in");
	}

	/// <summary>A real HTTP GET; HttpClient takes the usual proxy settings from the environment.</summary>
	public class WWW : IDisposable
	{
		static readonly HttpClient client = new HttpClient();
		readonly Task<byte[]> download;
		long received, length;
		public string error;

		public WWW(string url)
		{
			download = Task.Run(async () =>
			{
				try
				{
					using HttpResponseMessage response = await client.GetAsync(url, HttpCompletionOption.ResponseHeadersRead);
					if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
					Interlocked.Exchange(ref length, response.Content.Headers.ContentLength ?? 0);
					using Stream body = await response.Content.ReadAsStreamAsync();
					var kept = new MemoryStream();
					byte[] buffer = new byte[81920];
					for (int read; (read = await body.ReadAsync(buffer)) > 0; Interlocked.Add(ref received, read))
						kept.Write(buffer, 0, read);
					return kept.ToArray();
				}
				catch (Exception e)
				{
					error = e.Message;
					return null;
				}
			});
		}
		public bool isDone => download.IsCompleted;
		/// <summary>Bytes received so far over the response's length (0 while no length is known), 1 once done.</summary>
		public float progress => isDone ? 1f : Interlocked.Read(ref length) > 0 ? (float)Interlocked.Read(ref received) / Interlocked.Read(ref length) : 0f;
		public byte[] bytes => download.Result;
		/// <summary>The engine frees the request's native buffers; there are none here.</summary>
		public void Dispose() { }
	}

	/// <summary>The phone's Java bridge, answering what the downloader asks: the activity, its package's
	/// versionCode, the external storage folder (under the data folder) and the launch of another activity.</summary>
	public class AndroidJavaObject : IDisposable
	{
		protected readonly string className;
		public AndroidJavaObject(string className) { this.className = className; }
		public T Call<T>(string method, params object[] args) => (T)Answer(method);
		public T Get<T>(string field) => (T)Answer(field);
		public T CallStatic<T>(string method, params object[] args) => (T)Answer(method);
		public T GetStatic<T>(string field) => (T)Answer(field);
		public void CallStatic(string method, params object[] args) => Engine.Print("[phone] " + className + "." + method);
		object Answer(string member)
		{
			switch (member)
			{
				case "currentActivity": return new AndroidJavaObject("android.app.Activity");
				case "getPackageManager": return new AndroidJavaObject("android.content.pm.PackageManager");
				case "getPackageInfo": return new AndroidJavaObject("android.content.pm.PackageInfo");
				case "versionCode": return 1;
				case "getExternalStorageDirectory": return new AndroidJavaObject("java.io.File");
				case "getPath": return Path.Combine(PlayerPrefs.Folder, "storage");
				default: throw new InvalidOperationException("the phone stand-in has no " + className + "." + member);
			}
		}
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single }

	public struct Scene
	{
		public string name;
		public int buildIndex;
	}

	/// <summary>A load happens at the end of the frame: the old scene's objects go, then the host builds the new one.</summary>
	public static class SceneManager
	{
		public static Scene GetActiveScene() => new Scene { name = Engine.sceneIndex < 0 ? "" : Engine.SceneName(Engine.sceneIndex), buildIndex = Engine.sceneIndex };
		public static void LoadScene(int index) => Engine.RequestScene(index);
		public static void LoadScene(string name) => LoadScene(name, LoadSceneMode.Single);
		public static void LoadScene(string name, LoadSceneMode mode)
		{
			int index = Engine.SceneIndex(name);
			if (index < 0) Debug.LogError("Scene '" + name + "' is not in the build");
			else Engine.RequestScene(index);
		}
		public static AsyncOperation LoadSceneAsync(string name)
		{
			LoadScene(name);
			return new AsyncOperation();
		}
	}
}

namespace UnityEngine.SocialPlatforms { internal class Namespace { } }
namespace UnityEngine.EventSystems { internal class Namespace { } }
namespace UnityEngine.Events { internal class Namespace { } }
namespace UnityEngine.Networking { internal class Namespace { } }
