// Stand-in for the Unity engine: GUI textures and texts, immediate-mode GUI, renderers, quality, camera and URL escaping.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace UnityEngine {
	public class GUITexture : Component {
		public Rect pixelInset;

		/// <summary>The inset moved to the texture's viewport position, in pixels from the bottom left.</summary>
		public Rect GetScreenRect () {
			Rect rect = pixelInset;
			rect.x += transform.position.x * Screen.width;
			rect.y += transform.position.y * Screen.height;
			return rect;
		}

		public bool HitTest (Vector2 point) { return pixelInset.width != 0 && pixelInset.height != 0 && GetScreenRect ().Contains (point); }
	}

	public class GUIText : Component {
		public string text = "";
		public int fontSize;
		public Vector2 pixelOffset;
	}

	public class GUIStyle {
		public string name = "";
		public int fontSize;
	}

	public class GUISkin : Object {
		public GUIStyle[] customStyles = new GUIStyle[0];

		public GUIStyle GetStyle (string styleName) { return customStyles.FirstOrDefault (s => s.name == styleName) ?? new GUIStyle (); }
	}

	/// <summary>Rects count y from the top. A touch that begins clicks there, and the first button that takes the click uses it up.</summary>
	public static class GUI {
		static readonly GUISkin builtInSkin = new GUISkin ();
		static GUISkin current;
		public static Vector2? click;
		/// <summary>What Button, Box and Label drew in the last frame, with rects from the bottom left.</summary>
		public static readonly List<string> drawn = new List<string> ();

		public static GUISkin skin { get { return current ?? builtInSkin; } set { current = value; } }

		public static bool Button (Rect position, string text) { return Button (position, text, new GUIStyle ()); }

		public static bool Button (Rect position, string text, GUIStyle style) {
			Draw ("button", position, text, style);
			if (click == null || !position.Contains (click.Value))
				return false;
			click = null;
			return true;
		}

		public static void Box (Rect position, string text, GUIStyle style) { Draw ("box", position, text, style); }
		public static void Label (Rect position, string text, GUIStyle style) { Draw ("label", position, text, style); }

		static void Draw (string kind, Rect position, string text, GUIStyle style) {
			Rect shown = new Rect (position.x, Screen.height - position.y - position.height, position.width, position.height);
			drawn.Add (kind + " " + (string.IsNullOrWhiteSpace (text) ? style.name : text) + " " + shown);
		}
	}

	public class Renderer : Component {
		public bool enabled = true;
	}

	public class ParticleEmitter : Component {
		public float maxSize;
	}

	public enum QualityLevel { Fastest, Fast, Simple }

	public static class QualitySettings {
		public static QualityLevel currentLevel;
	}

	public class Camera : Component {
		/// <summary>The first active camera in the scene.</summary>
		public static Camera main { get { return Engine.Active<Camera> ().FirstOrDefault (); } }

		/// <summary>A 60° perspective: pixels from the bottom left, z the depth.</summary>
		public Vector3 WorldToScreenPoint (Vector3 position) {
			Vector3 local = transform.InverseTransformPoint (position);
			float focal = Screen.height / 2f / (float)Math.Tan (Math.PI / 6);
			return new Vector3 (Screen.width / 2f + local.x * focal / local.z, Screen.height / 2f + local.y * focal / local.z, local.z);
		}
	}

	public class WWW {
		/// <summary>Form escaping: space as '+', other reserved characters as %XX.</summary>
		public static string EscapeURL (string s) { return WebUtility.UrlEncode (s); }
	}
}
