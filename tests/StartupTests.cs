/*
 * Checks the first scene. Without stored consent it waits TimeNext seconds and opens EC. With
 * stored consent it restores both flags and opens the nickname scene.
 */
using UnityEngine;
using Xunit;

public class StartupTests : SceneTest {
	[Fact]
	public void FirstRunOpensConsentAfterTimeNext() {
		Add("init", Vector3.zero).AddComponent<NextSceneScInit>().TimeNext = 2;
		// Four half-second frames reach exactly 2 s and do not yet switch; the fifth does.
		Run(4, 0.5f);
		Assert.Equal("", Application.loadedLevelName);
		Run(1, 0.5f);
		Assert.Equal("EC", Application.loadedLevelName);
		Assert.False(PrivacyPolicy.EClicense);
	}

	[Fact]
	public void StoredConsentIsRestoredAndOpensProfile() {
		PlayerPrefs.SetInt("EClicense", 1);
		PlayerPrefs.SetInt("ECView", 1);
		Add("init", Vector3.zero).AddComponent<NextSceneScInit>();
		Run(1, 0.5f);
		Assert.True(PrivacyPolicy.EClicense);
		Run(4, 0.5f);
		Assert.Equal("menu_scene_01", Application.loadedLevelName);
	}
}
