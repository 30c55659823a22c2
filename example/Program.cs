// The engine's part, which Unity plays for the scripts: builds in code the objects of each scene that
// they load, runs frames and gives a player's input. Textures, sounds and prefabs are blank placeholders.
// Usage: dotnet run --project example -- http://127.0.0.1:PORT/   (the nick and results server)
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	const float Step = 0.02f;
	static string server, level, labels = "", stat = "";
	static GameObject followCube;

	public static void Main(string[] args) {
		server = args.Length > 0 ? args[0] : "http://127.0.0.1:8085/";
		level = Application.loadedLevelName;
		Add("init", Vector3.zero).AddComponent<NextSceneScInit>();
		Until("EC");

		// The consent screens: the uGUI buttons' bound methods, as the event system calls them.
		SwitchENRU language = GameObject.FindGameObjectsWithTag("consent")[0].GetComponent<SwitchENRU>();
		language.switchENRU1(1);
		language.switchENRU2(1);
		Frame();
		language.switchENRU1(0);
		language.switchENRU2(0);
		Input.mousePosition = new Vector3(400, 100, 0);
		Input.SetMouseButton(0, true);
		Frame();
		Input.mousePosition = new Vector3(400, 300, 0);
		Frame();
		Input.SetMouseButton(0, false);
		language.GetComponent<SetPolicy>().SetValue(true);
		language.GetComponent<SetPolicy>().SetView();
		language.GetComponent<LoadScenePush>().Push("menu_scene_01");
		Frame();

		// The profile: English, then a nickname, another digit on it while it is taken.
		Frame();
		Click(Find("Button", "English").rect);
		Input.inputString = "Rider";
		while (level == "menu_scene_01") {
			Frame();
			Click(Find("Button", "OK").rect);
			Frame();
			Input.inputString = "1";
		}

		Tap("statistics");
		Frames(10);
		Tap("new_game");
		Until("scene03");

		// The race: the gas pad held, the car moved as its wheels' torques would, until the finish.
		Frame();
		Rect gas = Find("DrawTexture", null, "gas").rect;
		Input.mousePosition = new Vector3(gas.x + gas.width / 2, Screen.height - gas.y - gas.height / 2, 0);
		Input.SetMouseButton(0, true);
		while (!Global.Dead && level == "scene03") Frame();
		Input.SetMouseButton(0, false);
		Frame();
		Click(Find("Button", "").rect);
		Until("menu_scene");
		Tap("statistics");
		Frames(10);
	}

	// One frame, with the host's physics before it; prints each level load and what the GUI shows.
	static void Frame() {
		Move();
		Engine.Frame(Step);
		List<string> shown = new List<string>();
		foreach (GUIEntry e in Engine.gui)
			if (e.call == "Label" && !string.IsNullOrEmpty(e.text)) shown.Add(e.text);
		string now = string.Join(" | ", shown);
		if (now != labels && now != "") Console.WriteLine("GUI: " + now);
		labels = now;
		if (Global.stat != stat) Console.WriteLine("stat: " + Global.stat);
		stat = Global.stat;
		if (Application.loadedLevelName != level) {
			level = Application.loadedLevelName;
			Console.WriteLine("level: " + level);
			Build(level);
		}
	}

	static void Until(string name) {
		while (level != name) Frame();
	}

	static void Frames(int count) {
		for (int i = 0; i < count; i++) Frame();
	}

	static GUIEntry Find(string call, string text, string texture = null) {
		return Engine.gui.Find(e => e.call == call && (text == null || e.text == text) && (texture == null || (e.texture != null && e.texture.name == texture)));
	}

	// Holds the mouse at a point of the GUI (y down from the top) for a frame, then lets go.
	static void Click(Rect rect) {
		Input.mousePosition = new Vector3(rect.x + rect.width / 2, Screen.height - rect.y - rect.height / 2, 0);
		Input.SetMouseButton(0, true);
		Frame();
		Input.SetMouseButton(0, false);
	}

	// Taps the menu box with the tag, where the camera sees it.
	static void Tap(string tag) {
		Vector3 box = GameObject.FindGameObjectsWithTag(tag)[0].transform.position;
		Click(new Rect(Screen.width / 2 + box.x, Screen.height / 2 - box.y, 0, 0));
	}

	public static GameObject Add(string name, Vector3 position, GameObject parent = null) {
		GameObject go = new GameObject(name);
		go.transform.position = position;
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	static Texture Blank(string name) { return new Texture { name = name }; }

	public static void Build(string name) {
		if (name == "EC") {
			GameObject consent = Add("consent", Vector3.zero);
			consent.tag = "consent";
			SwitchENRU language = consent.AddComponent<SwitchENRU>();
			language.textEN1 = Add("textEN1", Vector3.zero);
			language.textRU1 = Add("textRU1", Vector3.zero);
			language.textEN2 = Add("textEN2", Vector3.zero);
			language.textRU2 = Add("textRU2", Vector3.zero);
			language.buttonYes1 = Add("yes1", Vector3.zero).AddComponent<Text>();
			language.buttonNo1 = Add("no1", Vector3.zero).AddComponent<Text>();
			language.buttonYes2 = Add("yes2", Vector3.zero).AddComponent<Text>();
			language.buttonNo2 = Add("no2", Vector3.zero).AddComponent<Text>();
			Swipe swipe = consent.AddComponent<Swipe>();
			swipe.text = Add("policyEN", Vector3.zero).AddComponent<RectTransform>();
			swipe.textRU = Add("policyRU", Vector3.zero).AddComponent<RectTransform>();
			consent.AddComponent<SetPolicy>();
			consent.AddComponent<LoadScenePush>();
		} else if (name == "menu_scene_01") {
			Add("profile", Vector3.zero).AddComponent<set_name>().urlsend = server + "sendnick.php";
		} else if (name == "menu_scene") {
			Menu(server);
		} else if (name == "scene03") {
			Race();
		}
	}

	// menu_scene: the camera with PHPSend, three boxes in its view, and the two menus.
	public static start_menu Menu(string server) {
		GameObject camera = Add("camera", Vector3.zero);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<PHPSend>().urlsend = server + "sendres.php";
		string[] tags = { "new_game", "statistics", "exit" };
		for (int i = 0; i < 3; i++) {
			GameObject box = Add(tags[i], new Vector3(0, 100 - i * 100, 10));
			box.tag = tags[i];
			box.AddComponent<BoxCollider>().size = new Vector3(80, 40, 1);
		}
		start_menu menu = Add("menu", Vector3.zero).AddComponent<start_menu>();
		menu.menu_rus = Add("menu_rus", Vector3.zero);
		menu.menu_eng = Add("menu_eng", Vector3.zero);
		menu.menu_rus.SetActive(false);
		menu.menu_eng.SetActive(false);
		return menu;
	}

	// A car as scene03 holds it: two front and two rear wheels with their visuals and smoke, the skid sound.
	public static CarControl Car(Vector3 position) {
		GameObject car = Add("car", position);
		car.tag = "Player";
		car.AddComponent<Rigidbody>().mass = 20;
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
		foreach (WheelCollider wheel in control.WhilesP) wheel.isGrounded = true;
		foreach (WheelCollider wheel in control.WhilesZ) wheel.isGrounded = true;
		control.IllumOn = Blank("illum on");
		control.IllumOff = Blank("illum off");
		control.GazTex = Blank("gas");
		control.GazTexN = Blank("gas pressed");
		control.TormozTex = Blank("brake");
		control.TormozTexN = Blank("brake pressed");
		control.AnimFire = Blank("fire");
		control.Progress1 = Blank("progress");
		control.Rul = Blank("wheel");
		control.Speedometr = Blank("speedometer");
		control.Speedometr_st = Blank("needle");
		return control;
	}

	// scene03: the car, the chase camera, the follow cube over the road cubes, the lava, the finish and the menu button.
	static void Race() {
		CarControl car = Car(new Vector3(0, 1, 0));
		car.gameObject.AddComponent<DetonColl>().Boom = Engine.Prefab(Add("boom", Vector3.zero)).transform;
		GameObject camera = Add("camera", new Vector3(0, 4, -8));
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		FollowObject follow = camera.AddComponent<FollowObject>();
		follow.target = follow.target2 = car.transform;
		followCube = Add("follow cube", Vector3.zero);
		followCube.AddComponent<Rigidbody>();
		followCube.AddComponent<AudioSource>();
		followCube.AddComponent<CarFollowCube>().target = car.transform;
		for (int i = 0; i < 8; i++) {
			GameObject road = Add("road", new Vector3(0, 0, i * 18));
			road.tag = "cube";
			road.AddComponent<BoxCollider>().size = new Vector3(10, 1, 18);
			road.AddComponent<Rigidbody>();
			road.AddComponent<MoveCubes>();
		}
		Add("masses", Vector3.zero).AddComponent<SetMass>();
		GameObject lava = Add("lava", new Vector3(0, -3, 0));
		lava.AddComponent<Renderer>();
		lava.AddComponent<Lawa>().target = car.transform;
		lava.AddComponent<OnTrigger>();
		SuccubusActiveCS finish = Add("finish", Vector3.zero).AddComponent<SuccubusActiveCS>();
		finish.target = car.transform;
		finish.PosZ = 300;
		finish.succube = Engine.Prefab(Add("succubus", Vector3.zero)).transform;
		Add("menu", Vector3.zero).AddComponent<Menu>();
	}

	// The physics the host does for scene03: the rear wheels' motor torque pushes the car along its
	// heading, every wheel's brake torque holds it back; each road cube that the follow cube reaches
	// is touched.
	static void Move() {
		if (level != "scene03" || !Global.car) return;
		CarControl car = Global.car.GetComponent<CarControl>();
		Rigidbody body = car.rigidbody;
		float speed = Vector3.Dot(body.velocity, Global.car.forward), push = 0, brake = 0;
		foreach (WheelCollider wheel in car.WhilesZ) push += wheel.motorTorque / wheel.radius / body.mass;
		foreach (WheelCollider wheel in car.WhilesP) brake += wheel.brakeTorque / wheel.radius / body.mass;
		foreach (WheelCollider wheel in car.WhilesZ) brake += wheel.brakeTorque / wheel.radius / body.mass;
		speed += push * Step;
		speed = speed > 0 ? Math.Max(0, speed - brake * Step) : Math.Min(0, speed + brake * Step);
		body.velocity = Global.car.forward * speed;
		body.position += body.velocity * Step;
		foreach (WheelCollider wheel in car.WhilesZ) wheel.rpm = speed / (2 * (float)Math.PI * wheel.radius) * 60;
		foreach (GameObject road in GameObject.FindGameObjectsWithTag("cube"))
			if (road.transform.position.z < followCube.transform.position.z)
				followCube.SendMessage("OnCollisionEnter", new Collision { gameObject = road, relativeVelocity = body.velocity });
	}
}
