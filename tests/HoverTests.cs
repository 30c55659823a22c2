/*
 * Puts a craft with four hover engines over a tagged panel box. The engines must settle at a fixed
 * height over it, and the axis and keys must set the craft's velocity and spin.
 */
using UnityEngine;
using Xunit;

public class HoverTests : SceneTest {
	[Fact]
	public void EnginesHoverAtHeightOverPanelAndCraftMoves() {
		GameObject panel = Add("panel", Vector3.zero);
		panel.tag = "panel";
		panel.AddComponent<BoxCollider>().size = new Vector3(10, 1, 10);
		GameObject craft = Add("craft", new Vector3(0, 2, 0));
		craft.AddComponent<Rigidbody>();
		GravMove move = craft.AddComponent<GravMove>();
		move.Vhile = new Transform[4];
		for (int i = 0; i < 4; i++) {
			GameObject engine = Add("engine", new Vector3(i % 2 * 4 - 2, 1.9f, i / 2 * 4 - 2));
			engine.AddComponent<Rigidbody>();
			engine.AddComponent<GraveEngineCUP>();
			move.Vhile[i] = engine.transform;
		}
		for (int frame = 0; frame < 4; frame++) {
			Run(1);
			if (frame >= 2)
				foreach (Transform engine in move.Vhile) Assert.Equal(1.5f, engine.position.y, 4);
		}

		move.Vhile[0].position = new Vector3(20, 1.9f, 0);
		Run(1);
		move.Vhile[1].position = new Vector3(2, 1.9f, -2);
		Run(2);
		Assert.Equal(1.9f, move.Vhile[1].position.y, 4);

		Input.SetAxis("Vertical", 1);
		Input.SetKey(KeyCode.LeftShift, true);
		Input.SetKey(KeyCode.E, true);
		Run(1);
		// A z of speed × 0.02 matches a Force of speed over one 0.02 s frame at the default mass
		// of 1.
		Assert.Equal(new Vector3(0, 500, move.speed * 0.02f), craft.rigidbody.velocity);
		Assert.Equal(new Vector3(0, 1, 0), craft.rigidbody.angularVelocity);
	}
}
