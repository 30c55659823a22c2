/*
 * Checks the round-end Menu. Escape returns to menu_scene and zeroes TimeLife. When the round
 * counter stands at 2, Escape loads AdmobM instead and resets the counter. The button is drawn
 * only once Global.Dead is set.
 */
using UnityEngine;
using Xunit;

public class RoundEndTests : SceneTest {
	void Escape() {
		Input.SetKey(KeyCode.Escape, true);
		Run(1);
		Input.SetKey(KeyCode.Escape, false);
	}

	[Fact]
	public void EscapeOrButtonOpensMenuOrAdEveryThirdRound() {
		Add("menu", Vector3.zero).AddComponent<Menu>();
		Run(1);
		Assert.Equal(1, Global.idRecPr);
		Global.TimeLife = 5;
		Escape();
		Assert.Equal("menu_scene", Application.loadedLevelName);
		Assert.Equal(0, Global.TimeLife);

		Global.idRecPr = 2;
		Add("menu", Vector3.zero).AddComponent<Menu>();
		Run(1);
		Escape();
		Assert.Equal("AdmobM", Application.loadedLevelName);
		Assert.Equal(0, Global.idRecPr);

		Add("menu", Vector3.zero).AddComponent<Menu>();
		Run(2);
		Assert.Null(Drawn("Button"));
		Global.Dead = true;
		Run(1);
		Click(Drawn("Button").rect);
		Assert.Equal("menu_scene", Application.loadedLevelName);
		Assert.False(Global.Dead);
	}
}
