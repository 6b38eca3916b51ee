// Stand-in for the Unity engine: resources, input, screen, time, logging, the browser and downloads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	/// <summary>Prefabs that the host registered, else the files under Resources/ beside the program.</summary>
	public static class Resources
	{
		static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
		static readonly string[] extensions = { ".txt", ".png", ".mat", ".ttf", ".wav" };
		static readonly Type[] kinds = { typeof(TextAsset), typeof(Texture2D), typeof(Material), typeof(Font), typeof(AudioClip) };

		/// <summary>Host-only: marks the object as a prefab and serves it under the path.</summary>
		public static void Register(string path, GameObject prefab)
		{
			prefab.isPrefab = true;
			prefabs[path] = prefab;
		}

		internal static void Reset()
		{
			prefabs.Clear();
			loaded.Clear();
		}

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static Object Load(string path, Type type)
		{
			GameObject prefab;
			if (prefabs.TryGetValue(path, out prefab) && type.IsInstanceOfType(prefab)) return prefab;
			for (int i = 0; i < kinds.Length; i++) {
				string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + extensions[i]);
				if (!type.IsAssignableFrom(kinds[i]) || !File.Exists(file)) continue;
				Object asset;
				if (!loaded.TryGetValue(file, out asset)) {
					asset = (Object)Activator.CreateInstance(kinds[i]);
					asset.name = Path.GetFileNameWithoutExtension(file);
					TextAsset text = asset as TextAsset;
					if (text != null) text.text = File.ReadAllText(file);
					loaded[file] = asset;
				}
				return asset;
			}
			return null;
		}

		public static void UnloadUnusedAssets() { }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>Set by the host each frame.</summary>
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		public static Vector3 mousePosition;
		public static string inputString = "";
	}

	/// <summary>480×320 unless the host says otherwise.</summary>
	public static class Screen
	{
		public static int width = 480;
		public static int height = 320;
	}

	public static class Time
	{
		public static float time { get { return (float)(Scene.frame * (double)Scene.frameTime); } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
	}

	public static class Application
	{
		/// <summary>Logs the address: there is no browser here.</summary>
		public static void OpenURL(string url) { Debug.Log("Open URL: " + url); }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>Reads file:// addresses and fetches http addresses on this machine; any other host
	/// fails at once, with no traffic: there is no network here.</summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient();
		public string error;
		public Texture2D texture;
		Task<byte[]> download;
		readonly string file;

		public WWW(string url)
		{
			Debug.Log("Download: " + url);
			Uri uri;
			if (!Uri.TryCreate(url, UriKind.Absolute, out uri)) {
				error = "Malformed URL: " + url;
				return;
			}
			file = Path.GetFileNameWithoutExtension(uri.AbsolutePath);
			if (uri.IsFile) {
				if (File.Exists(uri.LocalPath)) texture = new Texture2D { name = file };
				else error = "Couldn't open file " + uri.LocalPath;
			} else if (uri.IsLoopback && (uri.Scheme == "http" || uri.Scheme == "https")) {
				download = client.GetByteArrayAsync(uri);
			} else {
				error = "Couldn't resolve host '" + uri.Host + "': no network here";
			}
			if (error != null) Debug.Log("Download failed: " + error);
		}

		public bool isDone {
			get {
				if (download != null) {
					// The frames run faster than real time: a fetch from this machine is done by the
					// first frame that waits on it, or fails after a short time limit.
					if (!((IAsyncResult)download).AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(5))) error = "Timed out";
					else if (download.IsCompletedSuccessfully) texture = new Texture2D { name = file };
					else error = download.Exception.GetBaseException().Message;
					download = null;
				}
				return true;
			}
		}
	}
}
