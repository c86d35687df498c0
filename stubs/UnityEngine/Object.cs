// Stand-in for the Unity engine, not the engine: objects, components and the finding, copying and
// destroying of objects in the one running scene.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int nextId;
		internal readonly int id = ++nextId;

		public virtual string name { get; set; }

		/// <summary>
		/// The original is cast to GameObject, so passing a component here throws
		/// InvalidCastException, while Unity copies the component's whole game object.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			GameObject source = (GameObject)original;
			return Instantiate(original, source.transform.position, source.transform.rotation);
		}

		// Copies the object with its children and components; references inside the copy that
		// pointed into the original point at the copy.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree((GameObject)original, null, map);
			copy.name = original.name + "(Clone)";
			foreach (Object made in map.Values) {
				if (!(made is Component component))
					continue;
				for (Type type = component.GetType(); type != typeof(Object); type = type.BaseType)
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (field.GetValue(component) is Object value && map.TryGetValue(value, out Object inCopy))
							field.SetValue(component, inCopy);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (copy.activeInHierarchy)
				Engine.Enabled(copy);
			return copy;
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer };
			copy.activeOwn = source.activeOwn;
			if (parent != null)
				copy.transform.parent = parent;
			copy.transform.localPosition = source.transform.localPosition;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component component in source.components) {
				if (component is Transform)
					continue;
				Component clone = component.Clone();
				clone.gameObject = copy;
				copy.components.Add(clone);
				map[component] = clone;
			}
			foreach (Transform child in source.transform.children.ToArray())
				CloneTree(child.gameObject, copy.transform, map);
			return copy;
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0);
		}

		// The object goes at the end of the frame in which t seconds of scaled time have passed;
		// asking again keeps the earliest time.
		public static void Destroy(Object obj, float t)
		{
			// Components and any other non-GameObject objects are ignored here, while Unity's
			// Destroy removes a component from its object.
			if (!(obj is GameObject go))
				return;
			float due = Time.time + t;
			if (go.destroyAt == null || due < go.destroyAt)
				go.destroyAt = due;
			Engine.dying.Add(go);
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (Component component in Engine.ActiveComponents<Component>())
				if (type.IsInstanceOfType(component))
					return component;
			return null;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Object>();
			foreach (Component component in Engine.ActiveComponents<Component>())
				if (type.IsInstanceOfType(component))
					found.Add(component);
			Array array = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++)
				array.SetValue(found[i], i);
			return (Object[])array;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeOwn = true;
		internal bool inScene = true;
		internal float? destroyAt;

		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.roots.Add(this);
		}

		public bool activeSelf => activeOwn;
		public bool activeInHierarchy => activeOwn && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			bool before = activeInHierarchy;
			activeOwn = value;
			if (!before && activeInHierarchy && inScene)
				Engine.Enabled(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component component in components)
				if (type.IsInstanceOfType(component))
					return component;
			return null;
		}

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		public Renderer renderer => GetComponent<Renderer>();

		/// <summary>
		/// Names are compared whole here, while Unity also accepts a slash-separated path through
		/// the hierarchy.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.Active())
				if (go.name == name)
					return go;
			return null;
		}

		/// <summary>
		/// A tag that no object uses gives an empty array here, while Unity throws for a tag that
		/// is not defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.Active().FindAll(go => go.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag => gameObject.tag;
		public Renderer renderer => gameObject.renderer;
		public Camera camera => gameObject.GetComponent<Camera>();
		public AudioSource audio => gameObject.GetComponent<AudioSource>();

		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public bool CompareTag(string tag) => gameObject.tag == tag;

		internal virtual Component Clone() => (Component)MemberwiseClone();
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		internal Vector3 localPosition { get; set; }
		/// <summary>
		/// Rotation and eulerAngles are stored apart here, while Unity keeps them in step.
		/// </summary>
		public Quaternion rotation { get; set; } = Quaternion.identity;
		public Vector3 eulerAngles { get; set; }

		/// <summary>
		/// The world position is only the parent's position plus localPosition, while Unity also
		/// applies the parent's rotation and scale.
		/// </summary>
		public Vector3 position {
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		// Keeps the world position, as the engine does.
		public Transform parent {
			get => parentTransform;
			set {
				Vector3 keep = position;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				else
					Engine.roots.Remove(gameObject);
				parentTransform = value;
				if (value != null) {
					value.children.Add(this);
					Engine.SetInScene(gameObject, value.gameObject.inScene);
				}
				else
					Engine.roots.Add(gameObject);
				position = keep;
			}
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add((this, methodName, Time.time + time));
		}

		internal override Component Clone()
		{
			var copy = (MonoBehaviour)base.Clone();
			copy.started = false;
			return copy;
		}
	}

	public static class Resources
	{
		/// <summary>Every object of the type in the running scene, active or not.</summary>
		public static Object[] FindObjectsOfTypeAll(Type type)
		{
			var found = new List<Object>();
			var pending = new List<GameObject>(Engine.roots);
			for (int i = 0; i < pending.Count; i++) {
				if (type.IsInstanceOfType(pending[i]))
					found.Add(pending[i]);
				found.AddRange(pending[i].components.FindAll(type.IsInstanceOfType));
				foreach (Transform child in pending[i].transform.children)
					pending.Add(child.gameObject);
			}
			return found.ToArray();
		}
	}
}
