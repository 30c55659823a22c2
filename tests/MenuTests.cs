using UnityEngine;
using Xunit;

public class MenuTests : ServerTest {
	start_menu menu;

	// menu_scene: the camera with PHPSend, and three boxes in its view.
	void Menu() {
		GameObject camera = Add("camera", Vector3.zero);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<PHPSend>().urlsend = url + "sendres.php";
		string[] tags = { "new_game", "statistics", "exit" };
		for (int i = 0; i < 3; i++) {
			GameObject box = Add(tags[i], new Vector3(0, 100 - i * 100, 10));
			box.tag = tags[i];
			box.AddComponent<BoxCollider>().size = new Vector3(80, 40, 1);
		}
		menu = Add("menu", Vector3.zero).AddComponent<start_menu>();
		menu.menu_rus = Add("menu_rus", Vector3.zero);
		menu.menu_eng = Add("menu_eng", Vector3.zero);
		menu.menu_rus.SetActive(false);
		menu.menu_eng.SetActive(false);
		Run(1);
	}

	void Tap(float y) { Click(Screen.width / 2, Screen.height / 2 - y); }

	[Fact]
	public void MenuOfLanguageNewGameAndExit() {
		Global.language = 2;
		Global.Dead = true;
		Menu();
		Assert.True(menu.menu_eng.activeSelf);
		Assert.False(menu.menu_rus.activeSelf);
		Tap(-100);
		Assert.True(Application.quitting);
		Tap(100);
		Assert.Equal("scene03", Application.loadedLevelName);
		Assert.False(Global.Dead);
	}

	[Fact]
	public void StatisticsShowsTableWithPlayersTime() {
		Global.language = 2;
		Global.username = "Ann";
		Global.TimeLife = 12.5f;
		Menu();
		Tap(0);
		Run(1);
		Assert.Equal("Ann 12.5", Global.stat);
		Assert.Equal("Ann 12.5", Drawn("Label").text);
	}
}
