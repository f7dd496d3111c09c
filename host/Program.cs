// Stands in for the engine's player: starts the game on a 1000 x 500 screen, loads the Menu scene, and feeds the
// scenes the input typed on standard input, one command a line, printing what the commands show.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program {

	const string Usage = "commands: frame [N] | type N TEXT | click LABEL | screen | tap X Y | longtap X Y | drag X Y DX DY [FINGERS] | swipe X Y DX DY | pinch M | mouse B X Y DX DY | send NAME METHOD | pick NAME N | show NAME";

	public static void Main(string[] args) {
		Console.OutputEncoding = System.Text.Encoding.UTF8;
		Start(args.Contains("--android"));
		string line;
		while ((line = Console.ReadLine()) != null) Do(line);
	}

	public static void Start(bool android) {
		Screen.width = 1000;
		Screen.height = 500;
		Application.platform = android ? RuntimePlatform.Android : RuntimePlatform.LinuxPlayer;
		Application.dataPath = AppContext.BaseDirectory;
		Application.scenes["Menu"] = Scenes.MenuScene;
		Application.scenes["Stage"] = Scenes.StageScene;
		Application.LoadLevel("Menu");
		Application.Load();
	}

	/// <summary>Runs one command; after it, one frame runs, unless the command runs its own or only prints.</summary>
	public static void Do(string line) {
		string[] a = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (a[0]) {
			case "frame":
				for (int i = a.Length > 1 ? int.Parse(a[1]) : 1; i > 0; i--) Application.Frame(null);
				return;
			case "type":
				GUI.typed[int.Parse(a[1])] = string.Join(" ", a.Skip(2));
				break;
			case "click":
				GUI.pressed = string.Join(" ", a.Skip(1));
				break;
			case "screen":
				GUI.drawn.ForEach(Console.WriteLine);
				return;
			case "tap":
			case "longtap":
				Tap tap = new Tap { pos = Point(a, 1), count = 1 };
				Press(tap.pos, () => { if (a[0] == "tap") IT_Gesture.MultiTap(tap); else IT_Gesture.LongTap(tap); });
				return;
			case "drag":
				Vector3 start = Point(a, 1), move = Point(a, 3);
				int fingers = a.Length > 5 ? int.Parse(a[5]) : 1;
				Press(start, () => {
					IT_Gesture.DraggingStart(new DragInfo { pos = start, fingerCount = fingers });
					IT_Gesture.Dragging(new DragInfo { pos = start + move, delta = move, fingerCount = fingers });
					IT_Gesture.DraggingEnd(new DragInfo { pos = start + move, fingerCount = fingers });
				});
				return;
			case "swipe":
				SwipeInfo swipe = new SwipeInfo { startPoint = Point(a, 1), direction = Point(a, 3) };
				Press(swipe.startPoint, () => IT_Gesture.Swipe(swipe));
				return;
			case "pinch":
				PinchInfo pinch = new PinchInfo { magnitude = float.Parse(a[1], CultureInfo.InvariantCulture) };
				Application.Frame(() => IT_Gesture.Pinch(pinch));
				return;
			case "mouse":
				Mouse(int.Parse(a[1]), Point(a, 2), Point(a, 4));
				break;
			case "send":
				GameObject.Find(a[1]).SendMessage(a[2]);
				break;
			case "pick":
				GameObject picked = GameObject.Find(a[1]);
				picked.GetComponent<Dropdown>().value = int.Parse(a[2]);
				picked.SendMessage("OnValueChanged");
				break;
			case "show":
				Show(a[1]);
				return;
			default:
				throw new FormatException();
			}
			Application.Frame(null);
		} catch (Exception) {
			Console.WriteLine(Usage);
		}
	}

	static Vector3 Point(string[] a, int at) {
		return new Vector3(float.Parse(a[at], CultureInfo.InvariantCulture), float.Parse(a[at + 1], CultureInfo.InvariantCulture), 0f);
	}

	/// <summary>
	/// A gesture is also a press of mouse button 0, and of touch 0, at its start for one frame; its events follow that
	/// frame's Updates.
	/// </summary>
	static void Press(Vector3 at, Action gestureEvents) {
		Input.mousePosition = at;
		Input.down[0] = Input.held[0] = true;
		Application.Frame(gestureEvents);
		Input.down[0] = Input.held[0] = false;
	}

	/// <summary>The button goes down at the point, moves in the next frame, and is let go in the one after.</summary>
	static void Mouse(int button, Vector3 at, Vector3 move) {
		Input.mousePosition = at;
		Input.down[button] = Input.held[button] = true;
		Application.Frame(null);
		Input.down[button] = false;
		Input.mousePosition = at + move;
		// The engine's mouse axes give the move in pixels times their sensitivity, 0.1.
		Input.axisX = move.x * 0.1f;
		Input.axisY = move.y * 0.1f;
		Application.Frame(null);
		Input.held[button] = false;
		Input.axisX = Input.axisY = 0f;
	}

	/// <summary>Every object whose name starts with the prefix, and the plain values of its components.</summary>
	static void Show(string prefix) {
		foreach (GameObject o in GameObject.scene.Where(o => o.name.StartsWith(prefix, StringComparison.Ordinal))) {
			Console.WriteLine(o.name + ": active " + o.activeSelf + ", position " + o.transform.position + ", scale " + o.transform.localScale + ", facing " + o.transform.forward);
			foreach (Component component in o.components.Where(c => !(c is Transform))) {
				string values = "";
				for (Type type = component.GetType(); type != typeof(Component); type = type.BaseType) {
					foreach (MemberInfo member in type.GetMembers(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly)) {
						FieldInfo field = member as FieldInfo;
						PropertyInfo property = member as PropertyInfo;
						if (field != null && Plain(field.FieldType)) values += ", " + member.Name + " " + Text(field.GetValue(component));
						if (property != null && Plain(property.PropertyType) && property.GetIndexParameters().Length == 0) values += ", " + member.Name + " " + Text(property.GetValue(component));
					}
				}
				Console.WriteLine("  " + component.GetType().Name + values);
			}
		}
	}

	static bool Plain(Type type) {
		return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(Material) || type.IsValueType && type.Namespace == "UnityEngine" || type.IsArray && type.GetArrayRank() == 1 && Plain(type.GetElementType());
	}

	static string Text(object value) {
		if (value is Array) return "[" + string.Join(", ", ((Array)value).Cast<object>().Select(Text)) + "]";
		if (value is string) return ((string)value).Replace("\n", "");
		return Convert.ToString(value, CultureInfo.InvariantCulture);
	}
}
