// Stand-in for the Unity engine's built-in components, physics and immediate-mode GUI: no rendering and no sound,
// only the state that the scripts set and read, and what the host prints of it.
using System;
using System.Collections.Generic;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine {

	public class Camera : Behaviour {
		public Rect rect = new Rect(0f, 0f, 1f, 1f);
		public float fieldOfView = 60f;
		public bool orthographic;
		public float orthographicSize = 5f;

		/// <summary>The point at depth position.z in front of the screen pixel (x, y), through this camera's rect.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position) {
			float aspect = rect.width * Screen.width / (rect.height * Screen.height);
			float x = (position.x - rect.x * Screen.width) / (rect.width * Screen.width) * 2f - 1f;
			float y = (position.y - rect.y * Screen.height) / (rect.height * Screen.height) * 2f - 1f;
			float half = orthographic ? orthographicSize : position.z * (float)Math.Tan(fieldOfView / 2f * Mathf.Deg2Rad);
			return transform.position + transform.TransformDirection(new Vector3(x * half * aspect, y * half, position.z));
		}

		public Ray ScreenPointToRay(Vector3 position) {
			Vector3 origin = orthographic ? ScreenToWorldPoint(new Vector3(position.x, position.y, 0f)) : transform.position;
			return new Ray(origin, ScreenToWorldPoint(new Vector3(position.x, position.y, 1f)) - origin);
		}
	}

	public class Collider : Behaviour {
	}

	public static class Physics {
		/// <summary>
		/// The nearest enabled collider of an active object on the ray: a box of its object's scale around its position.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity) {
			hitInfo = new RaycastHit();
			float nearest = maxDistance;
			foreach (Collider collider in GameObject.scene.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<Collider>()) {
				if (!collider.enabled) continue;
				N.Vector3 centre = collider.transform.position, half = (N.Vector3)collider.transform.localScale / 2f;
				N.Vector3 origin = ray.origin, direction = ray.direction;
				N.Vector3 t1 = (centre - half - origin) / direction, t2 = (centre + half - origin) / direction;
				N.Vector3 near = N.Vector3.Min(t1, t2), far = N.Vector3.Max(t1, t2);
				float enter = Math.Max(0f, Math.Max(near.X, Math.Max(near.Y, near.Z)));
				float exit = Math.Min(far.X, Math.Min(far.Y, far.Z));
				if (enter <= exit && enter < nearest) {
					nearest = enter;
					hitInfo.collider = collider;
				}
			}
			return hitInfo.collider != null;
		}
	}

	public class Material {
		public Color color = new Color(1f, 1f, 1f);

		public override string ToString() {
			return "color " + color;
		}
	}

	/// <summary>Each renderer has a material of its own.</summary>
	public class Renderer : Behaviour {
		public Material material = new Material();
	}

	public class Light : Behaviour {
		public Color color = new Color(1f, 1f, 1f);
		public float intensity = 1f;
	}

	public class LineRenderer : Behaviour {
		public Vector3[] positions = new Vector3[0];

		public void SetVertexCount(int count) {
			Array.Resize(ref positions, count);
		}

		public void SetPosition(int index, Vector3 position) {
			positions[index] = position;
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		float level = 1f;
		public AudioClip clip;

		public bool isPlaying { get; private set; }

		public float volume {
			get { return level; }
			set { level = Math.Min(1f, Math.Max(0f, value)); }
		}

		public void Play() {
			isPlaying = true;
		}

		public void Pause() {
			isPlaying = false;
		}

		public void Stop() {
			isPlaying = false;
		}
	}

	/// <summary>
	/// Each frame records what OnGUI drew. Text fields, counted in the order drawn, take what the host typed into them;
	/// a button is pressed in the frame after the host clicked its label.
	/// </summary>
	public static class GUI {
		public static Color color;
		internal static List<string> drawn = new List<string>();
		internal static Dictionary<int, string> typed = new Dictionary<int, string>();
		internal static string pressed;
		internal static int fields;

		public static void Label(Rect position, string text) {
			drawn.Add("label " + text.Replace("\n", " "));
		}

		public static string TextField(Rect position, string text, int maxLength) {
			int field = fields++;
			if (typed.ContainsKey(field)) {
				text = typed[field];
				typed.Remove(field);
			}
			drawn.Add("field " + field + " " + text);
			return text;
		}

		public static bool Button(Rect position, string text) {
			drawn.Add("button " + text);
			return text == pressed;
		}
	}

	public static class GUILayout {
		public static void Label(string text) {
			GUI.Label(new Rect(), text);
		}
	}
}
