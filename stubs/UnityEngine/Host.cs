// A stand-in for Unity: the player loop, scenes, time, input and saved prefs, and the calls that the host
// (example/ and tests/) makes to register the build list, make prefabs, load scenes, run frames and hand
// in input. Not Unity's code.

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public static class Host {
		public const float frameTime = 1f / 60;
		// the objects of the loaded scene, in the order they were made
		public static readonly List<GameObject> scene = new List<GameObject>();
		// the names of the AudioSources played, for the host to read and clear
		public static readonly List<string> sounds = new List<string>();
		public static bool quit;

		static readonly List<(string name, Action make)> buildList = new List<(string, Action)>();
		internal static readonly List<(GameObject obj, double at)> destroys = new List<(GameObject, double)>();
		internal static readonly List<Routine> coroutines = new List<Routine>();
		internal static double now;
		internal static long frames;
		static double fixedTime;
		internal static int nextLevel = -1;
		internal static AsyncOperation loading;

		// the build list: each scene's name and the method that makes its objects, by build index
		public static void SetBuildList(params (string name, Action make)[] scenes) {
			buildList.Clear();
			buildList.AddRange(scenes);
		}

		internal static int Index(string name) {
			return buildList.FindIndex(s => s.name == name);
		}

		// Takes an object and its children out of the scene: an asset that Instantiate copies.
		public static GameObject Prefab(GameObject obj) {
			Unlist(obj, false);
			return obj;
		}

		public static void Load(int index) {
			foreach (GameObject g in scene)
				g.destroyed = true;
			scene.Clear();
			destroys.Clear();
			coroutines.Clear();
			nextLevel = -1;
			loading = null;
			Application.loadedLevel = index;
			Console.WriteLine("scene " + index + " " + buildList[index].name);
			buildList[index].make();
		}

		// input for the next frame: mouse button 0 down or up at a screen position, or a key down
		public static void Mouse(bool down, Vector3 position) {
			Input.nextDown |= down;
			Input.nextUp |= !down;
			Input.nextPosition = position;
		}

		public static void Key(string name) {
			Input.nextKey = name;
		}

		public static void Run(float seconds) {
			for (int i = 0; i < Math.Round(seconds / frameTime) && !quit; i++)
				Frame();
		}

		// One frame. The host's events (contacts, button clicks) happen after the physics steps and
		// before Update, once every script has started.
		public static void Frame(Action events = null) {
			Input.NextFrame();
			Time.deltaTime = frameTime * Time.timeScale;
			now += Time.deltaTime;
			// fixed steps of scaled time, so none while timeScale is 0
			for (fixedTime += Time.deltaTime; fixedTime > frameTime * 0.999; fixedTime -= frameTime)
				Each("FixedUpdate");
			StartAll();
			events?.Invoke();
			Each("Update");
			foreach (Routine r in coroutines.ToArray())
				if (r.owner.gameObject.destroyed)
					coroutines.Remove(r);
				else if (r.frame < frames && now >= r.at - 1e-9)
					r.Step();
			EndOfFrame();
		}

		static void Each(string message) {
			StartAll();
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && b.gameObject.activeInHierarchy)
					b.Send(message);
		}

		static void StartAll() {
			foreach (MonoBehaviour b in Behaviours())
				if (!b.started) {
					b.started = true;
					b.Send("Start");
				}
		}

		static List<MonoBehaviour> Behaviours() {
			return scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
		}

		static void EndOfFrame() {
			foreach (var d in destroys.ToArray())
				if (d.at <= now + 1e-9) {
					destroys.Remove(d);
					d.obj.transform.parent?.children.Remove(d.obj.transform);
					Unlist(d.obj, true);
				}
			// An async load takes three frames to reach 0.9, then waits there for allowSceneActivation.
			if (loading != null)
				loading.progress = Math.Min(0.9f, loading.progress + 0.3f);
			if (loading != null && loading.allowSceneActivation && loading.progress == 0.9f) {
				loading.isDone = true;
				Load(loading.level);
			}
			if (nextLevel >= 0)
				Load(nextLevel);
			frames++;
		}

		static void Unlist(GameObject obj, bool destroy) {
			scene.Remove(obj);
			obj.destroyed |= destroy;
			foreach (Transform child in obj.transform.children)
				Unlist(child.gameObject, destroy);
		}
	}

	public static class Time {
		public static float timeScale = 1;

		public static float deltaTime { get; internal set; }

		public static float time {
			get { return (float)Host.now; }
		}
	}

	public enum KeyCode { Escape }

	public static class Input {
		internal static bool down, up, nextDown, nextUp;
		internal static string key, nextKey;
		internal static Vector3 nextPosition;

		public static Vector3 mousePosition { get; private set; }

		public static bool GetMouseButtonDown(int button) {
			return button == 0 && down;
		}

		public static bool GetMouseButtonUp(int button) {
			return button == 0 && up;
		}

		public static bool GetKeyDown(string name) {
			return name == key;
		}

		public static bool GetKeyDown(KeyCode key) {
			return GetKeyDown(key.ToString().ToLower());
		}

		internal static void NextFrame() {
			down = nextDown;
			up = nextUp;
			key = nextKey;
			mousePosition = nextPosition;
			nextDown = nextUp = false;
			nextKey = null;
		}
	}

	public static class Application {
		// The screen capture's stand-in writes this blank 1×1 PNG, since there is no renderer.
		static readonly byte[] blankPng = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAAAAAA6fptVAAAACklEQVR4nGNgAAAAAgABSK+kcQAAAABJRU5ErkJggg==");

		public static int loadedLevel { get; internal set; }

		public static string persistentDataPath {
			get { return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "persistentDataPath")).FullName; }
		}

		public static void LoadLevel(int index) {
			Host.nextLevel = index;
		}

		public static void LoadLevel(string name) {
			LoadLevel(Host.Index(name));
		}

		public static AsyncOperation LoadLevelAsync(string name) {
			return Host.loading = new AsyncOperation { level = Host.Index(name) };
		}

		public static void Quit() {
			Host.quit = true;
		}

		// As on a phone, a file name lands under persistentDataPath.
		public static void CaptureScreenshot(string filename) {
			File.WriteAllBytes(Path.Combine(persistentDataPath, filename), blankPng);
		}
	}

	public class AsyncOperation {
		internal int level;
		public bool allowSceneActivation = true;

		public bool isDone { get; internal set; }

		public float progress { get; internal set; }
	}

	public static class PlayerPrefs {
		static readonly Dictionary<string, float> floats = new Dictionary<string, float>();

		public static float GetFloat(string key) {
			floats.TryGetValue(key, out float value);
			return value;
		}

		public static void SetFloat(string key, float value) {
			floats[key] = value;
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	public class SerializeField : Attribute {
	}
}
