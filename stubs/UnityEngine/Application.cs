// Stand-in for the Unity engine, not the engine: the application, saved preferences, random
// numbers and the log.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform { WindowsEditor, Android, IPhonePlayer, LinuxPlayer }

	public static class Application
	{
		/// <summary>The host reports the platform it runs on.</summary>
		public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;

		/// <summary>The host ends after this frame, sending OnApplicationQuit first.</summary>
		public static void Quit() => Engine.quitting = true;
	}

	/// <summary>Kept in memory, read at first use from PlayerPrefs.txt in the working folder and written there by Save.</summary>
	public static class PlayerPrefs
	{
		internal static OrderedDictionary<string, object> values;

		static string FilePath => Path.Combine(Directory.GetCurrentDirectory(), "PlayerPrefs.txt");

		/// <summary>Every key with its value, in the order the keys were first set.</summary>
		public static OrderedDictionary<string, object> All {
			get {
				if (values != null)
					return values;
				values = new OrderedDictionary<string, object>();
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath)) {
						string[] part = line.Split('\t', 3);
						values[part[1]] = part[0] == "int" ? int.Parse(part[2]) : part[2];
					}
				return values;
			}
		}

		public static void SetInt(string key, int value) => All[key] = value;
		public static void SetString(string key, string value) => All[key] = value;
		public static int GetInt(string key, int defaultValue = 0) => All.GetValueOrDefault(key) is int value ? value : defaultValue;
		public static string GetString(string key) => All.GetValueOrDefault(key) as string ?? "";
		public static bool HasKey(string key) => All.ContainsKey(key);

		public static void Save()
		{
			var lines = new List<string>();
			foreach (var (key, value) in All)
				lines.Add((value is int ? "int" : "string") + "\t" + key + "\t" + value);
			File.WriteAllLines(FilePath, lines);
		}
	}

	/// <summary>Seeded by Engine.Reset, so a run repeats.</summary>
	public static class Random
	{
		internal static System.Random generator = new System.Random(1);

		public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
		public static int Range(int min, int max) => generator.Next(min, max);
	}

	/// <summary>Messages go to standard error; lines are not drawn.</summary>
	public static class Debug
	{
		public static void Log(object message) => System.Console.Error.WriteLine(message);
		public static void DrawLine(Vector3 start, Vector3 end, Color color)
		{
		}
	}
}
