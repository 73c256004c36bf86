// Stand-in for the Unity engine, written for this project: the value types, utilities, saved
// settings, text and audio state that the scripts use. There is no sound output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude => MathF.Sqrt (x * x + y * y + z * z);
		public Vector3 normalized => new Vector3 (x / magnitude, y / magnitude, z / magnitude);

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}
	}

	public struct Quaternion {
		public static Quaternion identity => new Quaternion ();
	}

	public static class Mathf {

		public static int Clamp (int value, int min, int max) {
			return Math.Clamp (value, min, max);
		}

		public static float Clamp01 (float value) {
			return Math.Clamp (value, 0f, 1f);
		}
	}

	public static class Random {
		static readonly System.Random generator = new System.Random ();

		/// <summary>
		/// The maximum is left out.
		/// </summary>
		public static int Range (int min, int max) {
			return generator.Next (min, max);
		}
	}

	public static class Debug {

		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public static class Application {
		public static event Action quitting;

		/// <summary>
		/// There is no browser here, so the address is printed.
		/// </summary>
		public static void OpenURL (string url) {
			Console.WriteLine ("open " + url);
		}

		public static void Quit () {
			quitting?.Invoke ();
		}
	}

	/// <summary>
	/// Keeps its keys in a plain text file in the working directory, one "key=value" a line.
	/// </summary>
	public static class PlayerPrefs {
		const string FileName = "PlayerPrefs.txt";
		static readonly Dictionary<string, int> keys = File.Exists (FileName)
			? File.ReadAllLines (FileName).Select (line => line.Split ('=')).ToDictionary (pair => pair [0], pair => int.Parse (pair [1]))
			: new Dictionary<string, int> ();

		public static int GetInt (string key) {
			return keys.TryGetValue (key, out var value) ? value : 0;
		}

		public static void SetInt (string key, int value) {
			keys [key] = value;
			Save ();
		}

		public static bool HasKey (string key) {
			return keys.ContainsKey (key);
		}

		public static void DeleteAll () {
			keys.Clear ();
			Save ();
		}

		static void Save () {
			File.WriteAllLines (FileName, keys.Select (pair => pair.Key + "=" + pair.Value));
		}
	}

	public class TextAsset : Object {
		public string text { get; }

		public TextAsset (string text) {
			this.text = text;
		}
	}

	public class AudioSource : Component {
		public float volume = 1;
		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}
	}

	public static class AudioListener {
		public static float volume = 1;
	}
}
