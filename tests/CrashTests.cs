/*
 * Crashes the player car against cubes, meteors and lava triggers. A crash must destroy the car,
 * set Global.Dead, zero Global.TimeLife and leave one copy of the boom prefab where the car stood.
 */
using UnityEngine;
using Xunit;

public class CrashTests : SceneTest {
	GameObject car;
	Transform boom;

	void Car() {
		car = Add("car", new Vector3(3, 1, 50));
		car.tag = "Player";
		// Taken out of the scene as a prefab, so tag searches find only the copies a crash makes.
		boom = Engine.Prefab(Add("boom", Vector3.zero)).transform;
		boom.tag = "boom";
		Global.TimeLife = 5;
	}

	void AssertCrashed(bool crashed) {
		Assert.Equal(crashed, !car);
		Assert.Equal(crashed, Global.Dead);
		Assert.Equal(crashed ? 0 : 5, Global.TimeLife);
		GameObject[] booms = GameObject.FindGameObjectsWithTag("boom");
		Assert.Equal(crashed ? 1 : 0, booms.Length);
		if (crashed) Assert.Equal(new Vector3(3, 1, 50), booms[0].transform.position);
	}

	[Theory]
	[InlineData("cube", 7, 60, true)]
	[InlineData("cube", 7, 10, false)]
	[InlineData("cube", 0, 60, false)]
	[InlineData("fire4", 0, 1, true)]
	public void CarCrashesOnRaisedCubeFastOrMeteor(string tag, float y, float speed, bool crashed) {
		Car();
		DetonColl deton = car.AddComponent<DetonColl>();
		deton.Boom = boom;
		GameObject other = Add(tag, new Vector3(3, y, 52));
		other.tag = tag;
		Hit(deton, other, speed);
		Run(1);
		AssertCrashed(crashed);
	}

	[Fact]
	public void LavaTriggerDestroysPlayer() {
		Car();
		OnTrigger lava = Add("lava", Vector3.zero).AddComponent<OnTrigger>();
		lava.boom = boom;
		// A collider that isn't the car's leaves the car whole, while one added under the car
		// kills it.
		lava.gameObject.SendMessage("OnTriggerEnter", Add("rock", Vector3.zero).AddComponent<BoxCollider>());
		Run(1);
		AssertCrashed(false);
		lava.gameObject.SendMessage("OnTriggerEnter", Add("body", car.transform.position, car).AddComponent<BoxCollider>());
		Run(1);
		AssertCrashed(true);
	}
}
