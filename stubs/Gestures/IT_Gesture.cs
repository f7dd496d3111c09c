// Stand-in for the touch gesture library: its events and what they carry. The host raises them for the gestures typed
// on standard input.
using UnityEngine;

public class Tap {
	public Vector2 pos;
	public int count;
}

public class DragInfo {
	public Vector2 pos;
	public Vector2 delta;
	public int fingerCount = 1;
	public int index;
}

public class SwipeInfo {
	public Vector2 startPoint;
	/// <summary>End minus start, in pixels.</summary>
	public Vector2 direction;
}

public class PinchInfo {
	public float magnitude;
}

public class IT_Gesture {
	public delegate void MultiTapHandler(Tap tap);
	public delegate void LongTapHandler(Tap tap);
	public delegate void DraggingStartHandler(DragInfo dragInfo);
	public delegate void DraggingHandler(DragInfo dragInfo);
	public delegate void DraggingEndHandler(DragInfo dragInfo);
	public delegate void SwipeHandler(SwipeInfo sw);
	public delegate void PinchHandler(PinchInfo pinch);

	public static event MultiTapHandler onMultiTapE;
	public static event LongTapHandler onLongTapE;
	public static event DraggingStartHandler onDraggingStartE;
	public static event DraggingHandler onDraggingE;
	public static event DraggingEndHandler onDraggingEndE;
	public static event SwipeHandler onSwipeE;
	public static event PinchHandler onPinchE;

	internal static void MultiTap(Tap tap) { Raise(onMultiTapE, tap); }
	internal static void LongTap(Tap tap) { Raise(onLongTapE, tap); }
	internal static void DraggingStart(DragInfo dragInfo) { Raise(onDraggingStartE, dragInfo); }
	internal static void Dragging(DragInfo dragInfo) { Raise(onDraggingE, dragInfo); }
	internal static void DraggingEnd(DragInfo dragInfo) { Raise(onDraggingEndE, dragInfo); }
	internal static void Swipe(SwipeInfo sw) { Raise(onSwipeE, sw); }
	internal static void Pinch(PinchInfo pinch) { Raise(onPinchE, pinch); }

	/// <summary>Each handler runs on its own, as the engine runs each script: one that throws leaves the others.</summary>
	static void Raise(System.Delegate handlers, object info) {
		if (handlers == null) return;
		foreach (System.Delegate handler in handlers.GetInvocationList()) Application.Run(() => handler.DynamicInvoke(info));
	}
}
