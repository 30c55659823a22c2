/*
 * Restores the saved license flag at start, then after TimeNext seconds restores the saved view
 * flag and loads the EC scene unless that flag is 1, otherwise the menu scene.
 */
using UnityEngine;
using System.Collections;

public class NextSceneScInit : MonoBehaviour {

	/// <summary>
	/// Delay in seconds before the next scene loads.
	/// </summary>
	public float TimeNext=2;

	void Start () {
	
		if (PlayerPrefs.HasKey ("EClicense")) {
			PrivacyPolicy.EClicense = PlayerPrefs.GetInt ("EClicense")==1;
		}


	
		StartCoroutine (LoadMenuStart());
	}
	
	IEnumerator LoadMenuStart() {
		yield return new WaitForSeconds(TimeNext);
		
		if (PlayerPrefs.HasKey ("ECView")) {
			PrivacyPolicy.ECView = PlayerPrefs.GetInt ("ECView")==1;
		}

		if(!PrivacyPolicy.ECView)
			Application.LoadLevel ("EC");
		else
			Application.LoadLevel ("menu_scene_01");
	}
}
