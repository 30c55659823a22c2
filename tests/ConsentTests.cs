/*
 * Checks the consent screens that Program.Build("EC") sets up. The language buttons swap which
 * texts are active and the button captions. Mouse drags scroll the shown policy text between
 * limits. The policy script stores the choice and the view flag in PlayerPrefs before a push
 * leaves the scene.
 */
using UnityEngine;
using Xunit;

public class ConsentTests : SceneTest {
	/// <summary>
	/// Presses at from for one frame and holds at to for the next, so the drag moves by to minus
	/// from.
	/// </summary>
	void Drag(float from, float to) {
		Input.mousePosition = new Vector3(400, from, 0);
		Input.SetMouseButton(0, true);
		Run(1);
		Input.mousePosition = new Vector3(400, to, 0);
		Run(1);
		Input.SetMouseButton(0, false);
	}

	[Fact]
	public void LanguageSwitchesTextsAndScrollsItsPolicy() {
		Program.Build("EC");
		SwitchENRU screens = GameObject.FindGameObjectsWithTag("consent")[0].GetComponent<SwitchENRU>();
		Swipe swipe = screens.GetComponent<Swipe>();
		// One frame runs first, so each script's Start has run and can't undo the switch.
		Run(1);
		screens.switchENRU1(1);
		screens.switchENRU2(1);
		Assert.True(screens.textRU1.activeSelf && screens.textRU2.activeSelf);
		Assert.False(screens.textEN1.activeSelf || screens.textEN2.activeSelf);
		Assert.Equal("Да, продолжайте видеть релевантные объявления", screens.buttonYes1.text);
		Assert.Equal("< Назад", screens.buttonNo2.text);
		Drag(100, 900);
		Assert.Equal(668, swipe.textRU.anchoredPosition.y);
		Assert.Equal(0, swipe.text.anchoredPosition.y);

		screens.switchENRU1(0);
		screens.switchENRU2(0);
		Assert.True(screens.textEN1.activeSelf && screens.textEN2.activeSelf);
		Assert.False(screens.textRU1.activeSelf || screens.textRU2.activeSelf);
		Assert.Equal("No, see ads that are less relevant", screens.buttonNo1.text);
		Assert.Equal("Agree", screens.buttonYes2.text);
		Drag(100, 300);
		// Scrolling stops at limits: 200 plus 600 ends at 433, and dragging down 900 ends at 0.
		// The Russian text stopped at 668 the same way.
		Assert.Equal(200, swipe.text.anchoredPosition.y);
		Drag(300, 900);
		Assert.Equal(433, swipe.text.anchoredPosition.y);
		Drag(900, 0);
		Assert.Equal(0, swipe.text.anchoredPosition.y);
		Assert.Equal(668, swipe.textRU.anchoredPosition.y);
	}

	[Fact]
	public void ConsentIsStoredAndPushOpensScene() {
		Program.Build("EC");
		GameObject screens = GameObject.FindGameObjectsWithTag("consent")[0];
		screens.GetComponent<SetPolicy>().SetValue(false);
		Assert.Equal(0, PlayerPrefs.GetInt("EClicense"));
		Assert.False(PrivacyPolicy.EClicense);
		screens.GetComponent<SetPolicy>().SetValue(true);
		Assert.Equal(1, PlayerPrefs.GetInt("EClicense"));
		Assert.True(PrivacyPolicy.EClicense);
		Assert.False(PlayerPrefs.HasKey("ECView"));
		screens.GetComponent<SetPolicy>().SetView();
		Assert.Equal(1, PlayerPrefs.GetInt("ECView"));
		screens.GetComponent<LoadScenePush>().Push("menu_scene_01");
		Run(1);
		Assert.Equal("menu_scene_01", Application.loadedLevelName);
		Assert.Empty(GameObject.FindGameObjectsWithTag("consent"));
	}
}
