// Stand-in for the Unity engine, not the engine: the host's side of it. The host builds the scene,
// sets the input and runs the frames; each frame calls the behaviours by name, as the engine does.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<(MonoBehaviour behaviour, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static readonly string[] layers = new string[32];
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static HashSet<(int, int)> touching = new HashSet<(int, int)>();
		internal static readonly HashSet<GameObject> dying = new HashSet<GameObject>();
		internal static bool quitting;

		/// <summary>Every clip started (Play, PlayOneShot) since the host last cleared it.</summary>
		public static readonly List<AudioClip> heard = new List<AudioClip>();

		/// <summary>A new launch: empty scene, time and input at rest, prefs read again from their file.</summary>
		public static void Reset()
		{
			roots.Clear();
			invokes.Clear();
			touching.Clear();
			dying.Clear();
			heard.Clear();
			Array.Clear(layers);
			layers[0] = "Default";
			quitting = false;
			Time.time = 0;
			Time.timeScale = 1;
			Input.held = Input.wasHeld = false;
			Input.key = null;
			Random.generator = new System.Random(1);
			PlayerPrefs.values = null;
		}

		public static void DefineLayer(int layer, string name)
		{
			layers[layer] = name;
		}

		/// <summary>Takes the object out of the running scene: a template that scripts instantiate.</summary>
		public static void Prefab(GameObject go)
		{
			Remove(go);
		}

		public static void SetInput(Vector3 pointer, bool held, KeyCode? key)
		{
			Input.mousePosition = pointer;
			Input.wasHeld = Input.held;
			Input.held = held;
			Input.key = key;
		}

		/// <summary>Runs one frame of 1/60 s; false once Application.Quit was called.</summary>
		public static bool Frame()
		{
			Time.time += Time.deltaTime;
			List<MonoBehaviour> behaviours = Behaviours();
			foreach (MonoBehaviour behaviour in behaviours)
				Started(behaviour);
			if (Time.timeScale != 0) {
				// FixedUpdate runs exactly once per frame here, unlike Unity, which runs it on its
				// own fixed timestep and may call it zero or several times in a frame.
				Call(behaviours, "FixedUpdate");
				PhysicsStep();
			}
			Call(behaviours, "Update");
			foreach (var invoke in invokes.FindAll(i => i.due <= Time.time)) {
				invokes.Remove(invoke);
				if (invoke.behaviour.gameObject.inScene)
					Send(invoke.behaviour, invoke.method);
			}
			Call(behaviours, "OnGUI");
			foreach (GameObject go in new List<GameObject>(dying))
				if (go.destroyAt <= Time.time) {
					dying.Remove(go);
					Remove(go);
				}
			if (quitting)
				Call(Behaviours(), "OnApplicationQuit");
			return !quitting;
		}

		internal static List<GameObject> Active()
		{
			var found = new List<GameObject>();
			foreach (GameObject root in roots.ToArray())
				Walk(root, found);
			return found;
		}

		static void Walk(GameObject go, List<GameObject> found)
		{
			if (!go.activeOwn)
				return;
			found.Add(go);
			foreach (Transform child in go.transform.children)
				Walk(child.gameObject, found);
		}

		static void Remove(GameObject go)
		{
			if (go.transform.parent != null)
				go.transform.parent.children.Remove(go.transform);
			else
				roots.Remove(go);
			SetInScene(go, false);
		}

		internal static void SetInScene(GameObject go, bool inScene)
		{
			go.inScene = inScene;
			foreach (Transform child in go.transform.children)
				SetInScene(child.gameObject, inScene);
		}

		// OnEnable for the behaviours of an object that has just become active in the scene.
		internal static void Enabled(GameObject go)
		{
			var found = new List<GameObject>();
			Walk(go, found);
			foreach (GameObject each in found)
				foreach (Component component in each.components.ToArray())
					if (component is MonoBehaviour behaviour)
						Send(behaviour, "OnEnable");
		}

		static List<MonoBehaviour> Behaviours() => new List<MonoBehaviour>(ActiveComponents<MonoBehaviour>());

		static bool Running(MonoBehaviour behaviour)
		{
			GameObject go = behaviour.gameObject;
			return behaviour.enabled && go.inScene && go.activeInHierarchy;
		}

		static void Started(MonoBehaviour behaviour)
		{
			if (behaviour.started || !Running(behaviour))
				return;
			behaviour.started = true;
			Send(behaviour, "Start");
		}

		static void Call(List<MonoBehaviour> behaviours, string method)
		{
			foreach (MonoBehaviour behaviour in behaviours)
				if (behaviour.started && Running(behaviour))
					Send(behaviour, method);
		}

		static void Send(MonoBehaviour behaviour, string method, Collider2D other = null)
		{
			Type type = behaviour.GetType();
			if (!methods.TryGetValue((type, method), out MethodInfo info)) {
				Type[] types = other == null ? Type.EmptyTypes : new[] { typeof(Collider2D) };
				info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, types, null);
				methods[(type, method)] = info;
			}
			try {
				info?.Invoke(behaviour, other == null ? null : new object[] { other });
			} catch (TargetInvocationException e) {
				Console.Error.WriteLine(e.InnerException);
			}
		}

		// Two active 2D boxes that begin to overlap, one of them a trigger, tell both objects.
		static void PhysicsStep()
		{
			var boxes = new List<BoxCollider2D>();
			foreach (BoxCollider2D box in ActiveComponents<BoxCollider2D>())
				if (box.enabled)
					boxes.Add(box);
			var now = new HashSet<(int, int)>();
			var begun = new List<(BoxCollider2D, BoxCollider2D)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++) {
					BoxCollider2D a = boxes[i], b = boxes[j];
					if (!a.Overlaps(b))
						continue;
					var pair = (Math.Min(a.id, b.id), Math.Max(a.id, b.id));
					now.Add(pair);
					if (!touching.Contains(pair) && (a.isTrigger || b.isTrigger))
						begun.Add((a, b));
				}
			touching = now;
			foreach (var (a, b) in begun) {
				Trigger(a, b);
				Trigger(b, a);
			}
		}

		static void Trigger(BoxCollider2D self, BoxCollider2D other)
		{
			if (!self.gameObject.activeInHierarchy || !other.gameObject.activeInHierarchy)
				return;
			foreach (Component component in self.gameObject.components.ToArray())
				if (component is MonoBehaviour behaviour && Running(behaviour)) {
					Started(behaviour);
					Send(behaviour, "OnTriggerEnter2D", other);
				}
		}

		internal static IEnumerable<T> ActiveComponents<T>() where T : Component
		{
			foreach (GameObject go in Active())
				foreach (Component component in go.components)
					if (component is T found)
						yield return found;
		}
	}
}
