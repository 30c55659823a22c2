/*
 * F12 saves a PNG of the screen into a Screens folder, created if missing, and named from the
 * current date and time.
 */
using UnityEngine;
using System;
using System.IO;

public class ScreenShot : MonoBehaviour {

	// Update is called once per frame
	void Update () {
		
		if(Input.GetKeyDown(KeyCode.F12)){
			DoScreenshot();
		}
	}
	void DoScreenshot(){
		DateTime myDate = DateTime.Now;
		string file = myDate.ToString();
		// Slashes separate folders and colons are invalid in Windows file names, so both are
		// removed from the timestamp.
		file = file.Replace("/","-");
		file = file.Replace(":",string.Empty);
		if(!Directory.Exists("Screens"))Directory.CreateDirectory("Screens");
		Application.CaptureScreenshot("Screens/Screen shot "+file+".png");
		Debug.Log("Screen shot " + file + ".png");
		
	}
}
