// Stand-in for the Unity engine (UnityEngine.dll): the components that the game uses. Nothing is drawn and no
// physics runs; they hold what a screen would show.
namespace UnityEngine
{
	public class Sprite : Object { }

	public struct Bounds
	{
		public Vector3 size;
	}

	public class Renderer : Component
	{
		// Stand-in: set by the scene, as the art's size would give it.
		public Bounds bounds;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class GUIText : Behaviour
	{
		public string text;
	}

	public struct Color
	{
		public float r, g, b, a;

		public static Color white { get { return new Color { r = 1, g = 1, b = 1, a = 1 }; } }
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	public class Collider2D : Behaviour { }

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;

		// The force acts for one physics step of 0.02 s on a mass of 1.
		public void AddForce(Vector2 force) { velocity += force * 0.02f; }
	}

	public class Animator : Behaviour
	{
		// Stand-in: the clip that plays while the animator is enabled, and the event at its end (set by the scene).
		public float clipLength;
		public string clipEvent;
		// Stand-in: the last trigger set, for the example to show.
		public string trigger;
		float played;

		public void SetTrigger(string name) { trigger = name; }

		void Update()
		{
			if (clipEvent == null)
				return;
			played += Time.deltaTime;
			if (played >= clipLength)
			{
				played = 0;
				gameObject.SendMessage(clipEvent);
			}
		}
	}
}
