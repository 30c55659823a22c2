// Stand-in for the Unity engine: immediate-mode GUI that draws nothing but lists each call in Engine.gui.
using System;

namespace UnityEngine {
	public class GUIStyle {
	}

	public enum ScaleMode { ScaleToFit }

	// One call of the frame's GUI: its rect (y down from the top), text or texture, angle or texcoords.
	public class GUIEntry {
		public string call, text;
		public Rect rect, texCoords;
		public Texture texture;
		public float angle;
	}

	public static class GUI {
		public static Matrix4x4 matrix = Matrix4x4.identity;

		static GUIEntry Add(string call, Rect rect, string text, Texture texture) {
			GUIEntry e = new GUIEntry { call = call, rect = rect, text = text, texture = texture };
			e.angle = (float)Math.Round(Math.Atan2(matrix[1, 0], matrix[0, 0]) * 180 / Math.PI, 3);
			Engine.gui.Add(e);
			return e;
		}
		public static void Label(Rect position, string text, GUIStyle style) { Add("Label", position, text, null); }
		// True when the mouse button went down inside the rect this frame.
		public static bool Button(Rect position, string text, GUIStyle style) {
			Add("Button", position, text, null);
			return Input.GetMouseButtonDown(0) && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}
		// The text plus the frame's typed text, within maxLength.
		public static string TextField(Rect position, string text, int maxLength, GUIStyle style) {
			text += Input.inputString;
			if (text.Length > maxLength) text = text.Substring(0, maxLength);
			Add("TextField", position, text, null);
			return text;
		}
		public static void DrawTexture(Rect position, Texture image) { Add("DrawTexture", position, null, image); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { Add("DrawTexture", position, null, image); }
		public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords, bool alphaBlend) {
			Add("DrawTextureWithTexCoords", position, null, image).texCoords = texCoords;
		}
	}

	public static class GUILayout {
		static Rect area;
		public static void BeginArea(Rect screenRect) { area = screenRect; }
		public static void Label(string text, GUIStyle style) { GUI.Label(area, text, style); }
		public static void EndArea() { }
	}

	public static class GUIUtility {
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) {
			Vector3 pivot = pivotPoint;
			GUI.matrix = Matrix4x4.TRS(pivot, Quaternion.identity, Vector3.one) * Matrix4x4.TRS(Vector3.zero, Quaternion.Euler(0, 0, angle), Vector3.one)
				* Matrix4x4.TRS(-pivot, Quaternion.identity, Vector3.one) * GUI.matrix;
		}
	}
}
