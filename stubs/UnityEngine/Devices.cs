// Stand-in for the Unity engine (not the engine itself): its devices and clocks are plain state, set each frame by the example or a test.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase
	{
		Began,
		Moved,
		Ended,
		Canceled
	}

	public enum KeyCode
	{
		X,
		Z
	}

	public struct Touch
	{
		public TouchPhase phase { get; set; }
		public Vector2 position { get; set; }
	}

	public static class Input
	{
		public static readonly HashSet<int> mouseButtonsHeld = new HashSet<int>();
		public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static Vector3 mousePosition { get; set; }
		public static Vector3 acceleration { get; set; }
		public static Touch[] touches { get; set; } = new Touch[0];

		public static bool GetMouseButton( int button )
		{
			return mouseButtonsHeld.Contains( button );
		}

		public static bool GetKey( KeyCode key )
		{
			return keysHeld.Contains( key );
		}

		public static float GetAxis( string axisName )
		{
			float value;
			// An axis name not in the table gives 0 in this stub, whereas Unity throws an
			// ArgumentException for an axis not set up in its input manager.
			return axes.TryGetValue( axisName, out value ) ? value : 0;
		}
	}

	public static class Time
	{
		public static float timeScale { get; set; } = 1;
		public static float timeSinceLevelLoad { get; set; }
	}

	public static class Screen
	{
		public static int width { get; set; } = 1920;
		public static int height { get; set; } = 1080;
	}

	public static class Application
	{
		public static bool isMobilePlatform { get; set; }
	}
}
