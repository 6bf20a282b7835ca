// Stand-in for the Unity engine's object model: objects, game objects, components and transforms.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		static long created;
		internal readonly long id = ++created;
		string objectName;
		internal bool destroyed;

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		internal virtual bool IsDestroyed { get { return destroyed; } }

		// A destroyed object compares equal to null, as in the engine.
		public static bool operator ==(Object a, Object b) {
			bool aNull = (object)a == null || a.IsDestroyed;
			bool bNull = (object)b == null || b.IsDestroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals(object other) {
			return other is Object && this == (Object)other;
		}

		public override int GetHashCode() {
			return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
		}

		public static Object Instantiate(Object original) {
			GameObject source = (GameObject)original;
			return Host.Clone(source, source.transform.position, source.transform.rotation);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			return Host.Clone((GameObject)original, position, rotation);
		}

		public static void Destroy(Object obj) {
			Host.Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t) {
			Host.Destroy(obj, t);
		}

		public static void DestroyObject(Object obj, float t) {
			Host.Destroy(obj, t);
		}

		public static void DontDestroyOnLoad(Object target) {
		}

		public static T FindObjectOfType<T>() where T : Object {
			foreach (GameObject g in Host.Scene()) {
				T found = g.GetComponent<T>();
				if (found != null)
					return found;
			}
			return null;
		}
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool asset;
		Transform ownTransform;

		public string tag = "Untagged";

		public GameObject() : this("New Game Object") {
		}

		public GameObject(string name) {
			this.name = name;
			Attach(new Transform());
			Host.objects.Add(this);
		}

		public Transform transform { get { return ownTransform; } }

		public bool activeSelf { get { return active; } }

		// Active with all its parents, and part of the scene rather than a prefab asset.
		public bool activeInHierarchy {
			get {
				if (destroyed || !active)
					return false;
				Transform parent = ownTransform.parent;
				return parent == null ? !asset : parent.gameObject.activeInHierarchy;
			}
		}

		public void SetActive(bool value) {
			if (active == value)
				return;
			active = value;
			Host.Wake(this);
		}

		internal void Attach(Component component) {
			component.owner = this;
			if (component is Transform) {
				Transform old = ownTransform;
				ownTransform = (Transform)component;
				if (old != null) {
					components.Remove(old);
					ownTransform.CopyFrom(old);
				}
				components.Insert(0, ownTransform);
			}
			else {
				components.Add(component);
			}
		}

		public T GetComponent<T>() {
			foreach (Component component in components) {
				if (component is T)
					return (T)(object)component;
			}
			return default(T);
		}

		public Component GetComponent(string type) {
			foreach (Component component in components) {
				if (component.GetType().Name == type)
					return component;
			}
			return null;
		}

		public T AddComponent<T>() where T : Component {
			T component = (T)Activator.CreateInstance(typeof(T), true);
			Attach(component);
			Host.Wake(this);
			return component;
		}

		public static GameObject Find(string name) {
			foreach (GameObject g in Host.Scene()) {
				if (g.name == name)
					return g;
			}
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			foreach (GameObject g in Host.Scene()) {
				if (g.tag == tag)
					return g;
			}
			return null;
		}
	}

	public class Component : Object {
		internal GameObject owner;
		internal bool removed;

		internal override bool IsDestroyed { get { return removed || owner == null; } }

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }

		public override string name {
			get { return owner.name; }
			set { owner.name = value; }
		}

		public T GetComponent<T>() {
			return owner.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken;
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine) {
			return Host.StartCoroutine(this, routine);
		}

		public void StopCoroutine(Coroutine routine) {
			Host.StopCoroutine(routine);
		}
	}

	public class Transform : Component, IEnumerable {
		internal Vector3 localPos;
		internal Quaternion localRot = Quaternion.identity;
		internal Vector3 localScl = Vector3.one;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		internal void CopyFrom(Transform other) {
			localPos = other.localPos;
			localRot = other.localRot;
			localScl = other.localScl;
			parentTransform = other.parentTransform;
			children.AddRange(other.children);
			if (parentTransform != null)
				parentTransform.children[parentTransform.children.IndexOf(other)] = this;
			foreach (Transform child in children)
				child.parentTransform = this;
		}

		public Vector3 localPosition {
			get { return localPos; }
			set { localPos = value; }
		}

		public Vector3 localScale {
			get { return localScl; }
			set { localScl = value; }
		}

		internal Vector3 lossyScale {
			get { return parentTransform == null ? localScl : Vector3.Scale(parentTransform.lossyScale, localScl); }
		}

		public Vector3 position {
			get { return parentTransform == null ? localPos : parentTransform.TransformPoint(localPos); }
			set { localPos = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRot : parentTransform.rotation * localRot; }
			set { localRot = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		Vector3 TransformPoint(Vector3 point) {
			Vector3 local = localPos + localRot * Vector3.Scale(localScl, point);
			return parentTransform == null ? local : parentTransform.TransformPoint(local);
		}

		Vector3 InverseTransformPoint(Vector3 point) {
			Vector3 local = parentTransform == null ? point : parentTransform.InverseTransformPoint(point);
			return Divide(Quaternion.Inverse(localRot) * (local - localPos), localScl);
		}

		static Vector3 Divide(Vector3 a, Vector3 b) {
			return new Vector3(b.x == 0f ? 0f : a.x / b.x, b.y == 0f ? 0f : a.y / b.y, b.z == 0f ? 0f : a.z / b.z);
		}

		// Setting the parent keeps the world position, rotation and scale.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				Vector3 worldScale = lossyScale;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				position = worldPosition;
				rotation = worldRotation;
				localScl = value == null ? worldScale : Divide(worldScale, value.lossyScale);
				Host.Wake(gameObject);
			}
		}

		internal void SetParentLocal(Transform value) {
			parentTransform = value;
			value.children.Add(this);
		}

		public int childCount { get { return children.Count; } }

		public Transform Find(string name) {
			foreach (Transform child in children) {
				if (child.name == name)
					return child;
			}
			return null;
		}

		public void Translate(Vector3 translation) {
			position = position + rotation * translation;
		}

		public IEnumerator GetEnumerator() {
			return new List<Transform>(children).GetEnumerator();
		}
	}

	public class RectTransform : Transform {
		public Vector2 sizeDelta;
	}
}
