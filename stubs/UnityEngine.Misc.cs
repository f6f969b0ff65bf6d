// Stand-in for the Unity engine: time, stored preferences, logging, URLs, random numbers, Ping and Vector3.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net.NetworkInformation;
using System.Threading.Tasks;

namespace UnityEngine
{
	/// <summary>
	/// Game time, scaled and unscaled, advanced by World's frames.
	/// </summary>
	public static class Time
	{
		public static float time, deltaTime, unscaledTime, timeScale = 1f;
	}

	/// <summary>
	/// Kept in memory for the process.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) { ints[key] = value; }

		public static bool HasKey(string key) { return ints.ContainsKey(key); }

		public static void DeleteAll() { ints.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }

		public static void LogException(Exception exception) { Log(exception.GetType().Name + ": " + exception.Message); }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		// Opens nothing: it writes the URL it would open.
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		// The maximum is excluded, as for Unity's integer Range.
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	/// <summary>
	/// Never contacts the address that the code names: a real echo goes to the host in the
	/// environment variable PING_HOST, and nothing is sent when it is unset.
	/// </summary>
	public class Ping
	{
		readonly Task<PingReply> reply;

		public Ping(string address)
		{
			string host = Environment.GetEnvironmentVariable("PING_HOST");
			if (!string.IsNullOrEmpty(host))
				reply = new System.Net.NetworkInformation.Ping().SendPingAsync(host, 1000);
		}

		// Game time runs faster than real time here, so a reply still on its way is waited for, up to its timeout.
		public bool isDone
		{
			get
			{
				try { return reply != null && reply.Wait(1000) && reply.Result.Status == IPStatus.Success; }
				catch (AggregateException) { return false; }
			}
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static float Distance(Vector3 a, Vector3 b)
		{
			float dx = a.x - b.x, dy = a.y - b.y, dz = a.z - b.z;
			return (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}
}
