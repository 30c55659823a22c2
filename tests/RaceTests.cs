/*
 * Checks the race HUD, the finish sequence and the follow camera on a car built by Program.Car.
 * The car is driven by setting its position, velocity and input axes directly. Results are read
 * back from what the GUI drew and from Global.
 */
using UnityEngine;
using Xunit;

public class RaceTests : SceneTest {
	[Fact]
	public void HudDrawsProgressSpeedWheelAndPedals() {
		Global.DistFinish = 600;
		CarControl car = Program.Car(Vector3.zero);
		Run(1);
		car.transform.position = new Vector3(0, 0, 150);
		car.rigidbody.velocity = new Vector3(0, 0, 10);
		Input.acceleration = new Vector3(0.5f, 0, 0);
		Input.SetAxis("Vertical", 1);
		Run(1);
		// At z 150 of a 600 finish the car is a quarter of the way along, and the progress sprite
		// is expected at frame x 0.5, y 0.7.
		Rect frame = Drawn("DrawTextureWithTexCoords", null, car.Progress1).texCoords;
		Assert.Equal(0.5f, frame.x, 4);
		Assert.Equal(0.7f, frame.y, 4);
		// The needle angle is the speed in km/h, rounded: metres per second times 3.6, so 10 m/s
		// gives 36.
		Assert.Equal(Mathf.Round(car.rigidbody.velocity.magnitude * 3.6f), Drawn("DrawTexture", null, car.Speedometr_st).angle);
		// A tilt of 0.5 on the x axis turns the wheel texture by 45 degrees.
		Assert.Equal(45, Drawn("DrawTexture", null, car.Rul).angle);
		Assert.NotNull(Drawn("DrawTexture", null, car.GazTexN));
		Rect fire = Drawn("DrawTextureWithTexCoords", null, car.AnimFire).texCoords;
		Assert.Equal(0.75f, fire.y, 4);
		Assert.Equal(0, fire.x);
	}

	[Fact]
	public void FinishShowsTimeStopsAndTurnsCamera() {
		Global.language = 2;
		Global.idRecPr = 2;
		CarControl car = Program.Car(Vector3.zero);
		GameObject camera = Add("camera", new Vector3(0, 3, -4));
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<FollowObject>().target = car.transform;
		SuccubusActiveCS finish = Add("finish", Vector3.zero).AddComponent<SuccubusActiveCS>();
		finish.PosZ = 100;
		finish.target = car.transform;
		finish.succube = Engine.Prefab(Add("succubus", Vector3.zero)).transform;
		finish.succube.tag = "succubus";
		// After 50 frames with PosZ 100 the finish distance is 100, and no succubus has been
		// spawned yet.
		Run(50);
		Assert.Equal(100, Global.DistFinish);
		Assert.Empty(GameObject.FindGameObjectsWithTag("succubus"));

		// Putting the car past z 400 with speed ends the race within three frames. The time label
		// shows, idRecPr goes from 2 to 1, and one succubus stands at z 600, but the run is not
		// yet dead.
		car.transform.position = new Vector3(0, 0, 401);
		car.rigidbody.velocity = new Vector3(0, 0, 30);
		Run(3);
		Assert.Equal("Your time: 1.02", Drawn("Label").text);
		Assert.Equal(1, Global.idRecPr);
		Assert.Single(GameObject.FindGameObjectsWithTag("succubus"));
		Assert.Equal(600, GameObject.FindGameObjectsWithTag("succubus")[0].transform.position.z);
		Assert.False(Global.Dead);

		// Only once the car has stopped is the run marked dead, the camera switched to mode 1 and
		// the race time saved to TimeLife.
		car.rigidbody.velocity = Vector3.zero;
		Run(1);
		Assert.True(Global.Dead);
		Assert.Equal(1, camera.GetComponent<FollowObject>().ModeCam);
		Assert.Equal(1.02f, Global.TimeLife);
	}

	[Fact]
	public void CameraKeepsBehindOnLeashAndAheadInReverse() {
		Global.DistFinish = 3000;
		CarControl car = Program.Car(Vector3.zero);
		FollowObject follow = Add("camera", new Vector3(0, 3, -100)).AddComponent<FollowObject>();
		follow.target = car.transform;
		Input.SetAxis("Vertical", 1);
		Run(3);
		Assert.Equal(1, car.transmission);
		Vector3 eye = car.transform.position + Vector3.up * follow.CorrectionHeight;
		// The camera starts 100 behind, yet it is held within distance plus FactorDistance of the
		// eye point above the car.
		Assert.True(Vector3.Distance(follow.transform.position, eye) <= follow.distance + follow.FactorDistance + 0.001f);
		Run(200);
		Assert.Equal(-follow.distance, follow.transform.position.z, 2);

		// Reverse gear brings the camera round to stand distance ahead of the car on z.
		Input.SetAxis("Vertical", -1);
		Run(300);
		Assert.Equal(-1, car.transmission);
		Assert.Equal(follow.distance, follow.transform.position.z, 1);

		// Large scroll values clamp the distance to its bounds: scrolling down reaches
		// distanceMax, and scrolling up reaches distanceMin.
		Input.SetAxis("Mouse ScrollWheel", -100);
		Run(1);
		Assert.Equal(follow.distanceMax, follow.distance);
		Input.SetAxis("Mouse ScrollWheel", 100);
		Run(1);
		Assert.Equal(follow.distanceMin, follow.distance);
	}
}
