// Stand-in for the Unity engine: GUI textures and texts, the text field, assets, renderers, sound and animation.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture2D : Object { }

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public class AudioClip : Object { }

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture2D mainTexture;

		internal Material Copy() { return new Material { name = name, color = color, mainTexture = mainTexture }; }
	}

	/// <summary>Each font has its own material.</summary>
	public class Font : Object
	{
		Material own;
		public Material material { get { return own ?? (own = new Material()); } }
	}

	public class Renderer : Component
	{
		Material own;

		public Material material {
			get { return own ?? (own = new Material()); }
			set { own = value; }
		}

		internal override void CopyFrom(Component source)
		{
			Material m = ((Renderer)source).own;
			own = m == null ? null : m.Copy();
		}
	}

	/// <summary>Drawn at its transform's position (a fraction of the screen) plus pixelInset.</summary>
	public class GUITexture : Behaviour
	{
		public Texture2D texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		public bool HitTest(Vector3 screenPosition) { return screenRect.Contains(screenPosition); }

		/// <summary>Host-only: the rectangle it covers, in pixels.</summary>
		public Rect screenRect {
			get {
				Vector3 p = transform.position;
				return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
			}
		}
	}

	/// <summary>Each text has its own material.</summary>
	public class GUIText : Behaviour
	{
		public string text = "";
		public Vector2 pixelOffset;
		public Font font;
		Material own;

		public Material material { get { return own ?? (own = new Material()); } }
	}

	public class GUIStyle
	{
		public Font font;
	}

	public static class GUI
	{
		internal static readonly List<string> fields = new List<string>();

		/// <summary>Host-only: the text of each field drawn in the last frame.</summary>
		public static IList<string> drawnFields { get { return fields.AsReadOnly(); } }

		/// <summary>The first field drawn in a frame takes the typed text: characters appended, '\b'
		/// erases one; the result is cut at maxLength.</summary>
		public static string TextField(Rect position, string text, int maxLength, GUIStyle style)
		{
			if (fields.Count == 0) {
				foreach (char c in Input.inputString) {
					if (c != '\b') text += c;
					else if (text.Length > 0) text = text.Substring(0, text.Length - 1);
				}
			}
			if (text.Length > maxLength) text = text.Substring(0, maxLength);
			fields.Add(text);
			return text;
		}
	}

	public class AudioSource : Behaviour
	{
		/// <summary>Logs the clip's name: there is no sound device here.</summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Debug.Log("Sound: " + clip.name); }
	}

	/// <summary>Play jumps to the clip's end: the x its object ends at.</summary>
	public class Animation : Behaviour
	{
		public Dictionary<string, float> clips = new Dictionary<string, float>(); // host-only

		public bool Play(string animation)
		{
			float x;
			if (!clips.TryGetValue(animation, out x)) return false;
			Vector3 p = transform.position;
			transform.position = new Vector3(x, p.y, p.z);
			return true;
		}
	}
}
