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

	protected static GameObject Add(string name, Vector3 position, GameObject parent = null) {
		GameObject go = new GameObject(name);
		go.transform.position = position;
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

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

	// A car as scene03 holds it: two front and two rear wheels, their visuals, smoke and the skid sound.
	protected static CarControl Car(Vector3 position) {
		GameObject car = Add("car", position);
		car.tag = "Player";
		car.AddComponent<Rigidbody>();
		car.AddComponent<AudioSource>();
		CarControl control = car.AddComponent<CarControl>();
		control.CenterMass = Add("centre", position, car).transform;
		control.Zanos = Add("skid", position, car).AddComponent<AudioSource>().transform;
		control.CarVisual = Add("body", position, car).AddComponent<Renderer>().transform;
		control.WhilesP = new WheelCollider[2];
		control.WhilesZ = new WheelCollider[2];
		control.VisualP = new Transform[2];
		control.VisualZ = new Transform[2];
		control.ParticleSystemsP = new ParticleSystem[2];
		control.ParticleSystemsZ = new ParticleSystem[2];
		for (int i = 0; i < 2; i++) {
			control.WhilesP[i] = Add("wheel", position + new Vector3(i * 2 - 1, 0, 1.5f), car).AddComponent<WheelCollider>();
			control.WhilesZ[i] = Add("wheel", position + new Vector3(i * 2 - 1, 0, -1.5f), car).AddComponent<WheelCollider>();
			control.VisualP[i] = Add("visual", control.WhilesP[i].transform.position, control.WhilesP[i].gameObject).transform;
			control.VisualZ[i] = Add("visual", control.WhilesZ[i].transform.position, control.WhilesZ[i].gameObject).transform;
			control.ParticleSystemsP[i] = control.VisualP[i].gameObject.AddComponent<ParticleSystem>();
			control.ParticleSystemsZ[i] = control.VisualZ[i].gameObject.AddComponent<ParticleSystem>();
		}
		control.IllumOn = new Texture();
		control.IllumOff = new Texture();
		control.Progress1 = new Texture();
		control.Rul = new Texture();
		control.Speedometr_st = new Texture();
		control.AnimFire = new Texture();
		control.GazTexN = new Texture();
		return control;
	}
}
