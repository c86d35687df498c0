// Stand-in for the Unity engine, not the engine: screen, time, input and the immediate GUI's
// buttons. The host sets the input for each frame; nothing is drawn.
namespace UnityEngine
{
	public enum KeyCode { Escape }

	public static class Screen
	{
		public static int width => 800;
		public static int height => 480;
	}

	public static class Time
	{
		internal static float time;

		public static float timeScale { get; set; } = 1;
		public static float deltaTime => timeScale / 60f;
	}

	public static class Input
	{
		internal static bool held, wasHeld;
		internal static KeyCode? key;

		/// <summary>In pixels from the bottom-left corner.</summary>
		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButtonDown(int button) => button == 0 && held && !wasHeld;
		public static bool GetMouseButtonUp(int button) => button == 0 && !held && wasHeld;
		public static bool GetKeyDown(KeyCode code) => key == code;
	}

	public class GUIStyle
	{
		public static GUIStyle none { get; } = new GUIStyle();
	}

	/// <summary>Rects are in pixels from the top-left corner.</summary>
	public static class GUI
	{
		public static bool enabled { get; set; } = true;
		public static Color backgroundColor { get; set; }

		static bool Inside(Rect position) =>
			position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));

		public static void Box(Rect position, string text, GUIStyle style)
		{
		}

		/// <summary>True in the frame the button is released inside it.</summary>
		public static bool Button(Rect position, string text) => Input.GetMouseButtonUp(0) && Inside(position);

		public static bool Button(Rect position, Texture2D image, GUIStyle style) => Button(position, string.Empty);

		/// <summary>True while the button is held inside it.</summary>
		public static bool RepeatButton(Rect position, string text, GUIStyle style) => Input.held && Inside(position);
	}
}
