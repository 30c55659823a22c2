/*
 * Exercises CarFollowCube's collision handling. Each road cube it touches is moved changeCube
 * ahead, set to y 0 and started toward a target height of 0 or 7. Along the way zombies at height
 * 4 and falling meteors appear. A lightning flash with thunder also shows on a timer.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RoadTests : SceneTest {
	[Fact]
	public void TouchedCubesMoveAheadAndDropMeteorsZombiesAndFlash() {
		Global.DistFinish = 3000;
		GameObject follow = Add("follow cube", Vector3.zero);
		follow.AddComponent<Rigidbody>();
		AudioSource thunder = follow.AddComponent<AudioSource>();
		CarFollowCube road = follow.AddComponent<CarFollowCube>();
		road.target = Add("car", new Vector3(0, 0, 100)).transform;
		// Small random ranges with the fixed seed make both meteors and zombies appear within the
		// 30 hits.
		road.maxRandom = 11;
		road.maxRandomMeteor = road.maxRandomZombie = 2;
		road.Meteor = Engine.Prefab(Add("meteor", Vector3.zero)).transform;
		road.Meteor.tag = "fire4";
		road.Meteor.gameObject.AddComponent<FireMeteorControl>();
		road.Zombie = Engine.Prefab(Add("zombie", Vector3.zero)).transform;
		road.Zombie.tag = "zombie";
		road.FlashQuad = Add("flash", Vector3.zero).transform;
		road.FlashQuad.gameObject.AddComponent<Renderer>();
		road.FlashTex = new Texture[] { new Texture() };
		// Short flash intervals let the flash appear well within the 1000-frame wait below.
		road.intervalFlashMax = road.intervalFlashDlMax = 0.1f;
		Run(1);

		HashSet<float> heights = new HashSet<float>();
		for (int i = 0; i < 30; i++) {
			GameObject cube = Add("road", new Vector3(0, 7, i * 2));
			cube.tag = "cube";
			MoveCubes move = cube.AddComponent<MoveCubes>();
			move.moves = false;
			// A zero-speed collision is enough: each touch must move the cube and switch its
			// MoveCubes on.
			Hit(road, cube, 0);
			Assert.Equal(new Vector3(0, 0, i * 2 + road.changeCube), cube.transform.position);
			Assert.True(move.moves);
			heights.Add(move.targetY);
		}
		// Over 30 cubes both target heights must occur.
		Assert.Equal(new HashSet<float> { 0, 7 }, heights);
		GameObject[] zombies = GameObject.FindGameObjectsWithTag("zombie");
		Assert.NotEmpty(zombies);
		Assert.Equal(4, zombies[0].transform.position.y);
		FireMeteorControl meteor = GameObject.FindGameObjectsWithTag("fire4")[0].GetComponent<FireMeteorControl>();
		// After 150 frames the meteor has landed and stopped, and every cube has reached its
		// target height.
		Run(150);
		Assert.False(meteor.move);
		Assert.Equal(meteor.targetPos, meteor.transform.position);
		Assert.Equal(0, meteor.targetPos.y);
		foreach (GameObject cube in GameObject.FindGameObjectsWithTag("cube"))
			Assert.Equal(cube.GetComponent<MoveCubes>().targetY, cube.transform.position.y);

		Hit(road, meteor.gameObject, 0);
		Run(1);
		// A destroyed object tests false, so hitting the meteor removes it.
		Assert.False(meteor);

		int frames = 0;
		while (!road.FlashQuad.gameObject.activeSelf && frames++ < 1000) Run(1);
		Assert.True(thunder.isPlaying);
		Assert.Same(road.FlashTex[0], road.FlashQuad.renderer.material.GetTexture("_MainTex"));
		// The flash lasts less than six frames of 0.02 s.
		Run(6);
		Assert.False(road.FlashQuad.gameObject.activeSelf);
	}
}
