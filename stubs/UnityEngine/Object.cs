// Stand-in for the Unity engine, not the engine: objects, components and transforms of the open level.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {

		public string name;
		internal bool destroyed;

		/// <summary>Acts at once: a GameObject leaves the level, a component leaves its object.</summary>
		public static void Destroy (Object o) {
			if(o == null || o.destroyed) return;
			o.destroyed = true;
			if(o is GameObject g) Engine.objects.Remove(g);
			if(o is Component c) c.gameObject.components.Remove(c);
		}

		/// <summary>Copies a GameObject and its components at the given pose; the copy is active.</summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject from = (GameObject)original;
			GameObject copy = new GameObject(from.name);
			copy.tag = from.tag;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach(Component c in from.components){
				if(c is Transform) continue;
				Component part = (Component)c.MemberwiseClone();
				part.gameObject = copy;
				if(part is MonoBehaviour b) b.started = false;
				copy.components.Add(part);
				Engine.Send(part, "Awake");
			}
			return copy;
		}
	}

	public class GameObject : Object {

		public string tag = "Untagged";
		public Transform transform;
		internal bool active = true;
		internal List<Component> components = new List<Component>();

		/// <summary>A new object joins the open level.</summary>
		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		/// <summary>The first active object of the level with that name, or null.</summary>
		public static GameObject Find (string name) {
			return Engine.objects.Find(g => g.active && g.name == name);
		}

		public void SetActive (bool value) {
			active = value;
		}

		public T GetComponent<T> () {
			foreach(Component c in components){
				if(c is T found) return found;
			}
			return default(T);
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent(typeof(T));
		}

		/// <summary>Adds what the type's [RequireComponent] names first, then calls the new part's Awake.</summary>
		public Component AddComponent (Type type) {
			foreach(RequireComponent need in type.GetCustomAttributes(typeof(RequireComponent), true)){
				if(components.Find(c => need.type.IsInstanceOfType(c)) == null) AddComponent(need.type);
			}
			Component part = (Component)Activator.CreateInstance(type);
			part.gameObject = this;
			components.Add(part);
			Engine.Send(part, "Awake");
			return part;
		}
	}

	public class Component : Object {

		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
	}

	/// <summary>position is the world position; children keep their offset when their parent moves.</summary>
	public class Transform : Component {

		Vector3 world;
		Transform up;
		List<Transform> children = new List<Transform>();

		public Quaternion rotation = Quaternion.identity;

		public Vector3 position {
			get { return world; }
			set {
				Vector3 moved = value - world;
				world = value;
				foreach(Transform child in children) child.position += moved;
			}
		}

		public Transform parent {
			get { return up; }
			set { SetParent(value); }
		}

		public void SetParent (Transform p) {
			if(up != null) up.children.Remove(this);
			up = p;
			if(p != null) p.children.Add(this);
		}

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate (Vector3 translation) {
			position += rotation * translation;
		}
	}
}
