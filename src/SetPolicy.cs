/*
 * UI callbacks that store consent as 1 or 0 in PlayerPrefs; SetView writes only the saved key,
 * which NextSceneScInit reads on a later start.
 */
using UnityEngine;

public class SetPolicy : MonoBehaviour {


	public void SetValue(bool layer)
	{
		PrivacyPolicy.EClicense = layer;

		if (layer)
			PlayerPrefs.SetInt ("EClicense", 1);
		else
			PlayerPrefs.SetInt ("EClicense", 0);
	}

	public void SetView()
	{
		PlayerPrefs.SetInt ("ECView", 1);
	}
}
