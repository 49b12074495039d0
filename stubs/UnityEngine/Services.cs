/*
 * Stand-in for the Unity engine: the static services the scripts call (Time, Screen, Input,
 * PlayerPrefs, Debug, Application, Social) and the coroutine yield types. The start program and
 * the tests set Input and Screen frame by frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime => Engine.FixedStep;
		public static float fixedDeltaTime => Engine.FixedStep;
		public static float time => (float)(Engine.frameCount * (double)Engine.FixedStep);
	}

	public static class Screen
	{
		public static int width = 480;
		public static int height = 800;
	}

	public enum KeyCode { None, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Escape, Menu, Space, Return }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>Input of the current frame; the engine clears keys, button and touches after each frame.</summary>
	public static class Input
	{
		/// <summary>Keys down this frame, by Unity's key names ("s", "escape", "menu").</summary>
		public static readonly HashSet<string> keysDown = new HashSet<string>();
		public static bool mouseButtonDown;
		public static Vector3 mousePosition = new Vector3(-10000f, -10000f, 0f);
		public static Touch[] touches = new Touch[0];

		public static Touch GetTouch(int index) => touches[index];
		public static bool GetKeyDown(string name) => keysDown.Contains(name.ToLowerInvariant());
		public static bool GetKeyDown(KeyCode key) => GetKeyDown(key.ToString());
		public static bool GetKey(KeyCode key) => GetKeyDown(key);
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseButtonDown;

		internal static void EndFrame()
		{
			keysDown.Clear();
			mouseButtonDown = false;
			touches = new Touch[0];
		}
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int v) ? v : defaultValue;
		public static void SetInt(string key, int value) => ints[key] = value;
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Write(message == null ? "Null" : message.ToString());
		public static void LogError(object message) { Engine.ErrorCount++; Engine.Write("Error: " + message); }
	}

	public static class Application
	{
		public static bool isEditor => false;
		public static string loadedLevelName => Engine.sceneName;

		/// <summary>As in Unity, the level is loaded at the end of the frame.</summary>
		public static void LoadLevel(string name) => Engine.pendingScene = name;
		public static void Quit() => Engine.QuitRequested = true;
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal readonly System.Collections.IEnumerator routine;
		internal double resumeAt;
		internal int resumeFrame;
		internal Coroutine waitFor;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, System.Collections.IEnumerator routine) { this.owner = owner; this.routine = routine; }
	}

	/// <summary>
	/// The social platform, local: sign-in always succeeds, at the end of the frame it is asked in;
	/// reported scores are kept per board, and the leaderboard UI logs each board's scores, best
	/// first, once signed in.
	/// </summary>
	public static class Social
	{
		internal static readonly Dictionary<string, List<long>> boards = new Dictionary<string, List<long>>();
		static readonly LocalUser user = new LocalUser();
		static readonly List<Action<bool>> signIns = new List<Action<bool>>();

		public static ILocalUser localUser => user;

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!user.authenticated)
			{
				callback(false);
				return;
			}
			if (!boards.TryGetValue(board, out List<long> scores))
				boards[board] = scores = new List<long>();
			scores.Add(score);
			callback(true);
		}

		public static void ShowLeaderboardUI()
		{
			if (!user.authenticated)
			{
				Engine.Write("[Leaderboards] not signed in");
				return;
			}
			Engine.Write("[Leaderboards]");
			foreach (KeyValuePair<string, List<long>> board in boards)
			{
				List<long> sorted = new List<long>(board.Value);
				sorted.Sort((a, b) => b.CompareTo(a));
				Engine.Write("  " + board.Key + ": " + string.Join(", ", sorted));
			}
		}

		internal static void Reset()
		{
			boards.Clear();
			user.authenticated = false;
			signIns.Clear();
		}

		internal static void EndFrame()
		{
			Action<bool>[] waiting = signIns.ToArray();
			signIns.Clear();
			foreach (Action<bool> callback in waiting)
			{
				user.authenticated = true;
				callback(true);
			}
		}

		sealed class LocalUser : ILocalUser
		{
			public bool authenticated { get; set; }

			public void Authenticate(Action<bool> callback) => signIns.Add(callback);
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}
}
