/*
 * Runs the start menu against the loopback nick server. It checks that English hides the Russian
 * menu, that taps below and above the centre quit or load scene03, and that the middle tap fills
 * the statistics label.
 */
using UnityEngine;
using Xunit;

public class MenuTests : ServerTest {
	start_menu menu;

	void Menu() {
		menu = Program.Menu(url);
		Run(1);
	}

	/// <summary>
	/// Positive y taps higher on screen, because guiY counts down from the top and here equals half
	/// the height minus y.
	/// </summary>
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
