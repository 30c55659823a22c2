using UnityEngine;
using Xunit;

// The stand-in's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds scenes as the game's scenes hold them, and plays the host's part.
public abstract class SceneTest {
	protected SceneTest() {
		Engine.Reset();
		Random.seed = 7;
		Global.DistFinish = -1000;
		Global.username = Global.stat = string.Empty;
		Global.Dead = false;
		Global.SpeedCar = Global.TimeLife = 0;
		Global.car = null;
		Global.language = Global.idRecPr = 0;
		PrivacyPolicy.EClicense = PrivacyPolicy.ECView = false;
		GSLanguage.layer = 0;
	}

	protected static void Run(int frames, float seconds = 0.02f) {
		for (int i = 0; i < frames; i++) Engine.Frame(seconds);
	}

	protected static GameObject Add(string name, Vector3 position, GameObject parent = null) { return Program.Add(name, position, parent); }

	protected static void Hit(Component target, GameObject other, float speed) {
		target.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = other, relativeVelocity = new Vector3(0, 0, speed) });
	}

	// Holds the mouse at a point of the GUI (y down from the top) for one frame, then lets go.
	protected static void Click(float x, float guiY) {
		Input.mousePosition = new Vector3(x, Screen.height - guiY, 0);
		Input.SetMouseButton(0, true);
		Run(1);
		Input.SetMouseButton(0, false);
	}

	protected static void Click(Rect rect) { Click(rect.x + rect.width / 2, rect.y + rect.height / 2); }

	protected static GUIEntry Drawn(string call, string text = null, Texture texture = null) {
		return Engine.gui.Find(e => e.call == call && (text == null || e.text == text) && (texture == null || e.texture == texture));
	}
}
