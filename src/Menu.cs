/*
 * Counts frames and leaves the level on Escape, or after death through a bottom-right button. A
 * counter incremented on each Start picks between the two target scenes.
 */
using UnityEngine;

public class Menu : MonoBehaviour {
private float fps=0;
	private float fpsTemp=0;
	private float Timetemp=0;
	public GUIStyle StyleButton;
	private Rect ButtonRect = new Rect((Screen.width-148),(Screen.height-304),128,128);
	void ControlRect(){
		// The button is rebuilt every physics step, so it stays 148 pixels from the right and 304
		// from the bottom if the screen size changes.
		ButtonRect = new Rect((Screen.width-148),(Screen.height-304),128,128);
	}
	void FixedUpdate() {
  ControlRect();
	}
	
	// Use this for initialization
	void Start () {
		Global.idRecPr++;
	}
	
	// Update is called once per frame
	void Update () {
		if(Timetemp >1){
			Timetemp = 0;fpsTemp++;fps=fpsTemp;
		}else{Timetemp +=Time.deltaTime; fpsTemp++;}
		// On the first two starts, leaving loads menu_scene. On the third start idRecPr reaches 3,
		// so leaving loads AdmobM and resets the count.
		if(Input.GetKeyDown(KeyCode.Escape)){Global.TimeLife = 0;if(Global.idRecPr >2){Global.idRecPr = 0;
				Application.LoadLevel("AdmobM");}else{
				Application.LoadLevel("menu_scene");}
		}
	}
	void OnGUI() {
			if(Global.Dead){
			 if(GUI.Button(ButtonRect,"",StyleButton)) { if(Global.idRecPr >2){Global.idRecPr = 0;
				Application.LoadLevel("AdmobM");}else{
				Application.LoadLevel("menu_scene");}
				Global.Dead = false;
				}
		}
	}
}
