/*
 * Switches two consent screens between English (0) and Russian (1): each switch method stores the
 * choice in the static GSLanguage.layer, which Swipe reads, then toggles that screen's two text
 * objects and rewrites its two button labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class  GSLanguage{
	/// <summary>
	/// Shared language index read by Swipe; starts at 0, English.
	/// </summary>
	public static int layer=0;
}

//General Screen
public class SwitchENRU : MonoBehaviour
{
	public GameObject textEN1;
	public GameObject textRU1;
	public Text buttonYes1;
	public Text buttonNo1;

	//Policy Screen
	public GameObject textEN2;
	public GameObject textRU2;
	public Text buttonYes2;
	public Text buttonNo2;



	/// <summary>
	/// A value other than 0 or 1 is still stored in GSLanguage.layer but leaves the screen
	/// unchanged.
	/// </summary>
	public void switchENRU1(int layer)
	{
		GSLanguage.layer=layer;


		if (layer == 0)
		{
			textEN1.SetActive (true);
			textRU1.SetActive (false);
			buttonYes1.text= "Yes, continue to see relevant ads";
			buttonNo1.text= "No, see ads that are less relevant";
		}
		else if (layer == 1)
		{
			textEN1.SetActive (false);
			textRU1.SetActive (true);
			buttonYes1.text= "Да, продолжайте видеть релевантные объявления";
			buttonNo1.text= "Нет, см. Объявления, которые менее релевантны";

		}
	}

	/// <summary>
	/// Same scheme for the policy screen's objects; both methods write the same shared layer.
	/// </summary>
	public void switchENRU2(int layer)
	{

		GSLanguage.layer=layer;

		if (layer == 0)
		{
			textEN2.SetActive (true);
			textRU2.SetActive (false);
			buttonYes2.text="Agree";
			buttonNo2.text="< Back";
		}
		else if (layer == 1)
		{
			textEN2.SetActive (false);
			textRU2.SetActive (true);
			buttonYes2.text="Согласен";
			buttonNo2.text="< Назад";
		}
	}
}
