/*
 * Runs the lava and zombie scripts against a car over timed frames. It checks where they move, how
 * the lava texture scrolls, and when the zombie's animations, blood and removal happen.
 */
using UnityEngine;
using Xunit;

public class CreatureTests : SceneTest {
	[Fact]
	public void LavaFollowsCarAndScrollsWrapping() {
		Lawa lava = Add("lava", new Vector3(0, -3, 0)).AddComponent<Lawa>();
		lava.gameObject.AddComponent<Renderer>();
		lava.target = Add("car", new Vector3(3, 1, 100)).transform;
		lava.Factor2 = 1;
		Run(3, 0.3f);
		// Three frames of 0.3 s at Factor2 1 scroll the offset to 0.9. A fourth frame reaches 1.2,
		// which wraps to 0.2.
		Assert.Equal(0.9f, lava.renderer.materials[0].mainTextureOffset.x, 4);
		Run(1, 0.3f);
		Assert.Equal(new Vector3(3, -3, 100 + lava.change), lava.transform.position);
		Assert.Equal(0.2f, lava.renderer.materials[0].mainTextureOffset.y, 4);
	}

	[Fact]
	public void ZombieClimbsWalksBleedsAndIsLeftBehind() {
		GameObject car = Add("car", new Vector3(0, 0, 20));
		car.tag = "Player";
		Global.car = car.transform;
		GameObject zombie = Add("zombie", Vector3.zero);
		zombie.AddComponent<Animation>();
		zombie.AddComponent<Rigidbody>();
		Zombe zombe = zombie.AddComponent<Zombe>();
		zombe.anim = zombie.transform;
		zombe.blood = Add("blood", Vector3.zero, zombie).transform;
		zombe.blood.gameObject.SetActive(false);
		// After four seconds the zombie still climbs at the origin. After five it walks and has
		// gone speed along z.
		Run(8, 0.5f);
		Assert.True(zombie.GetComponent<Animation>().IsPlaying("climb"));
		Assert.Equal(Vector3.zero, zombie.transform.position);
		Run(2, 0.5f);
		Assert.True(zombie.GetComponent<Animation>().IsPlaying("walk1"));
		Assert.Equal(zombe.speed, zombie.transform.position.z, 4);

		Hit(zombe, car, 5);
		Run(1, 0.5f);
		Assert.True(zombe.blood.gameObject.activeSelf);
		Assert.False(zombie.GetComponent<Animation>().enabled);
		Run(4, 0.5f);
		Assert.False(zombe.blood.gameObject.activeSelf);
		Assert.True(zombie);
		car.transform.position = new Vector3(0, 0, 31);
		// With the car moved to z 31, the zombie is left behind and is destroyed at the frame's
		// end.
		Run(1);
		Assert.False(zombie);
	}
}
