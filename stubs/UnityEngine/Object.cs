// Stand-in for the Unity engine's object model: game objects, their components and transforms, and the calls into
// scripts (OnEnable, OnDisable, SendMessage) that the engine makes as they change.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public Type type;

		public RequireComponent(Type type) {
			this.type = type;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}

		public void SendMessage(string methodName, object value = null) {
			gameObject.SendMessage(methodName, value);
		}
	}

	public class Behaviour : Component {
		bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled == value) return;
				isEnabled = value;
				if (gameObject.activeInHierarchy) Application.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine(string methodName) {
			IEnumerator routine = (IEnumerator)Application.Find(this, methodName, 0).Invoke(this, null);
			Application.coroutines.Add(routine);
			Application.Step(routine);
		}
	}

	public sealed class GameObject : Object {
		/// <summary>The objects of the scene that is loaded, in the order they were made.</summary>
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public Transform transform { get; private set; }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public static GameObject Find(string name) {
			return scene.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new() {
			return (T)AddComponent(typeof(T));
		}

		Component AddComponent(Type type) {
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true)) {
				if (!components.Any(required.type.IsInstanceOfType)) AddComponent(required.type);
			}
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			if (component is Behaviour && activeInHierarchy) Application.Call(component, "OnEnable");
			return component;
		}

		public void SetActive(bool value) {
			if (active == value) return;
			if (!value) Notify("OnDisable");
			active = value;
			if (value) Notify("OnEnable");
		}

		/// <summary>Tells the enabled behaviours of this object and its children that they go on or off.</summary>
		void Notify(string message) {
			if (!activeInHierarchy) return;
			foreach (Component component in components) {
				if (component is Behaviour && ((Behaviour)component).enabled) Application.Call(component, message);
			}
			foreach (Transform child in transform) child.gameObject.Notify(message);
		}

		/// <summary>Calls the method on every component of this object that has it, private ones included.</summary>
		public void SendMessage(string methodName, object value = null) {
			object[] args = value == null ? new object[0] : new object[] { value };
			bool received = false;
			foreach (Component component in components.ToList()) received |= Application.Call(component, methodName, args);
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}

	/// <summary>
	/// A child's position follows its parent's; rotation and scale are the object's own.
	/// </summary>
	public class Transform : Component, IEnumerable {
		Transform parentTransform;
		List<Transform> children = new List<Transform>();
		N.Quaternion rotation = N.Quaternion.Identity;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform = value;
				value.children.Add(this);
			}
		}

		public Transform root { get { return parent == null ? this : parent.root; } }

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Vector3 forward { get { return TransformDirection(new Vector3(0f, 0f, 1f)); } }

		public Vector3 TransformDirection(Vector3 direction) {
			return N.Vector3.Transform(direction, rotation);
		}

		/// <summary>Turns about the object's own axes: z first, then x, then y, in degrees.</summary>
		public void Rotate(float xAngle, float yAngle, float zAngle) {
			rotation *= N.Quaternion.CreateFromYawPitchRoll(yAngle * Mathf.Deg2Rad, xAngle * Mathf.Deg2Rad, zAngle * Mathf.Deg2Rad);
		}

		/// <summary>Faces the point, keeping the object's up towards the world's.</summary>
		public void LookAt(Vector3 worldPosition) {
			N.Vector3 f = N.Vector3.Normalize(worldPosition - position);
			N.Vector3 r = N.Vector3.Normalize(N.Vector3.Cross(N.Vector3.UnitY, f));
			N.Vector3 u = N.Vector3.Cross(f, r);
			rotation = N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(r.X, r.Y, r.Z, 0f, u.X, u.Y, u.Z, 0f, f.X, f.Y, f.Z, 0f, 0f, 0f, 0f, 1f));
		}

		public IEnumerator GetEnumerator() {
			return children.GetEnumerator();
		}
	}
}
