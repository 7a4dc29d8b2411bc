// Stand-in for the Unity engine (not the engine): time, application, screen, input, stored
// preferences, this machine's figures, the log, ray casts and web requests.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static int frameCount { get; internal set; }
		public static float timeScale = 1;
	}

	public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, WindowsEditor, IPhonePlayer, Android, LinuxPlayer, WP8Player }

	/// <summary>
	/// Only these languages are named here, so any other culture gives Unknown, unlike Unity, whose
	/// SystemLanguage names many more.
	/// </summary>
	public enum SystemLanguage { English, French, German, Italian, Japanese, Portuguese, Russian, Spanish, Chinese, Unknown }

	public static class Application
	{
		public static RuntimePlatform platform { get { return Host.platform; } }

		/// <summary>The language of the current culture.</summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				CultureInfo c = CultureInfo.CurrentUICulture;
				if (!c.IsNeutralCulture && !Equals(c.Parent, CultureInfo.InvariantCulture))
					c = c.Parent;
				SystemLanguage language;
				return Enum.TryParse(c.EnglishName, out language) ? language : SystemLanguage.Unknown;
			}
		}

		public static string loadedLevelName { get { return Host.loadedScene; } }

		/// <summary>The scene is swapped at the end of the frame.</summary>
		public static void LoadLevel(string name) { Host.pendingScene = name; }
	}

	public static class Screen
	{
		public static int width { get { return Host.screenWidth; } }
		public static int height { get { return Host.screenHeight; } }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
		public int tapCount;
	}

	public static class Input
	{
		public static Touch[] touches { get { return Host.touches.ToArray(); } }

		public static float GetAxis(string axisName)
		{
			float value;
			// An axis never set through the host reads 0 in this stub, unlike Unity, which throws
			// an ArgumentException for an axis not set up in its input manager.
			return Host.axes.TryGetValue(axisName, out value) ? value : 0;
		}
	}

	/// <summary>Kept in a file, read at first use, written on Save and at exit.</summary>
	public static class PlayerPrefs
	{
		static string file;
		static Dictionary<string, object> values;

		static PlayerPrefs() { AppDomain.CurrentDomain.ProcessExit += (s, e) => Save(); }

		/// <summary>The file of the stored values; setting it reads that file.</summary>
		public static string path
		{
			get { return file ?? (file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.prefs")); }
			set { file = value; values = null; }
		}

		static Dictionary<string, object> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, object>();
					if (File.Exists(path))
						foreach (string[] line in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(l => l.Length == 3))
							values[Uri.UnescapeDataString(line[1])] = line[0] == "i" ? (object)int.Parse(line[2]) : Uri.UnescapeDataString(line[2]);
				}
				return values;
			}
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		public static void DeleteKey(string key) { Values.Remove(key); }

		public static int GetInt(string key, int defaultValue = 0)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}

		public static void SetInt(string key, int value) { Values[key] = value; }

		public static string GetString(string key, string defaultValue = "")
		{
			object v;
			return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
		}

		public static void SetString(string key, string value) { Values[key] = value; }

		public static void Save()
		{
			if (values != null)
				File.WriteAllLines(path, values.Select(kv => (kv.Value is int ? "i" : "s") + "\t" + Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(kv.Value.ToString())));
		}
	}

	public enum DeviceType { Unknown, Handheld, Console, Desktop }

	/// <summary>This machine's real figures; it has no graphics card.</summary>
	public static class SystemInfo
	{
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
		/// <summary>
		/// Fixed at 0 in this stub, unlike Unity, which reports the graphics card's memory in
		/// megabytes.
		/// </summary>
		public static int graphicsMemorySize { get { return 0; } }
		public static int processorCount { get { return Environment.ProcessorCount; } }
		public static string deviceName { get { return Environment.MachineName; } }
		/// <summary>
		/// Gives the OS architecture in this stub, unlike Unity, which gives the device's model
		/// name.
		/// </summary>
		public static string deviceModel { get { return RuntimeInformation.OSArchitecture.ToString(); } }
		public static DeviceType deviceType { get { return DeviceType.Desktop; } }
		public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
		public static bool supportsLocationService { get { return false; } }

		public static string processorType
		{
			get
			{
				const string cpuinfo = "/proc/cpuinfo";
				string line = File.Exists(cpuinfo) ? File.ReadLines(cpuinfo).FirstOrDefault(l => l.StartsWith("model name")) : null;
				return line != null ? line.Substring(line.IndexOf(':') + 1).Trim() : RuntimeInformation.ProcessArchitecture.ToString();
			}
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			string line = message == null ? "Null" : message.ToString();
			Host.log.Add(line);
			if (Host.output != null)
				Host.output(line);
		}
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);
		}

		/// <summary>The nearest active collider ahead, each a box around its object's position;
		/// one that holds the origin is not hit.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = distance;
			foreach (Collider c in Object.FindObjectsOfType(typeof(Collider)).Cast<Collider>().Where(c => c.enabled))
			{
				Vector3 min = c.transform.position + c.center - c.size / 2, max = min + c.size;
				float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
				float[] o = { origin.x, origin.y, origin.z }, dir = { d.x, d.y, d.z }, lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
				for (int i = 0; i < 3; i++)
				{
					if (Math.Abs(dir[i]) < 1e-6f)
					{
						if (o[i] < lo[i] || o[i] > hi[i])
							exit = float.NegativeInfinity;
						continue;
					}
					float t1 = (lo[i] - o[i]) / dir[i], t2 = (hi[i] - o[i]) / dir[i];
					enter = Math.Max(enter, Math.Min(t1, t2));
					exit = Math.Min(exit, Math.Max(t1, t2));
				}
				if (enter >= 0 && enter <= exit && enter <= best)
				{
					best = enter;
					hitInfo = new RaycastHit { collider = c };
				}
			}
			return hitInfo.collider != null;
		}
	}

	/// <summary>A real HTTP GET, started at once.</summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task<string> request;

		public WWW(string url) { request = client.GetStringAsync(url); }

		public bool isDone { get { return request.IsCompleted; } }

		public string text { get { return request.IsCompletedSuccessfully ? request.Result : string.Empty; } }

		public string error { get { return request.IsFaulted ? request.Exception.InnerException.Message : null; } }

		internal void Wait()
		{
			try { request.Wait(); }
			catch (AggregateException) { }
		}
	}
}
