/*
 * Main menu that shows the Russian or English menu object by Global.language and, each frame,
 * raycasts every touch and a held left mouse button against tagged 3D buttons. new_game loads
 * scene03, statistics requests results from the server through PHPSend on the main camera, and
 * exit quits. Pressed buttons are pushed along local z as feedback, and OnGUI draws Global.stat
 * across the top.
 */
using UnityEngine;

public class start_menu : MonoBehaviour {
	private RaycastHit hitInfo;
	private Ray ray1;
	public GUIStyle Style1;
	
	
	public GameObject menu_rus;
	public GameObject menu_eng;

	/// <summary>
	/// Seconds left before the pressed statistics button springs back.
	/// </summary>
	float tempTime=0;
	bool statisticsEnabled;
	Transform obj1;

	public GameObject rec1;
	public GameObject rec2;

	void Start () {
		if (Global.language == 1) {
			menu_rus.SetActive(true);
		} else if (Global.language == 2) {
			menu_eng.SetActive(true);
		}
	}

	void new_game(Transform obj){
		obj.localPosition += new Vector3(0, 0, 5);
		Application.LoadLevel ("scene03");

		Global.Dead = false;
	}

	void statistics(Transform obj){

		// The flag blocks repeats while the button is pushed in, so a held press sends at most one
		// request per half second.
		if (!statisticsEnabled) {
			obj.localPosition += new Vector3 (0, 0, 3);
			statisticsEnabled = true;
			obj1 = obj;

			tempTime = 0.5f;
			// Send Server in Back
			Camera.main.GetComponent<PHPSend>().SendresGet ();
		}
	}

	void exit(Transform obj){
		obj.localPosition	+= new Vector3(0, 0, 5);
		Application.Quit ();
	}
	
	
	void Update ()
	{
		if (tempTime > 0)
			tempTime -= Time.deltaTime;
		else if (statisticsEnabled) {
			statisticsEnabled=false;
			// Undoes the 3-unit push made in statistics on the same remembered button.
			obj1.localPosition -= new Vector3 (0, 0, 3);
		}

		for (int i = 0; i < Input.touchCount; ++i) 
		{
			ray1 = Camera.main.ScreenPointToRay(Input.GetTouch(i).position); 
			
			if (Physics.Raycast(ray1,out hitInfo ,100)) 
			{
				if (hitInfo.transform.tag == "new_game") {
					new_game(hitInfo.transform);
				} else if (hitInfo.transform.tag == "statistics") {
					statistics(hitInfo.transform);
				} else if (hitInfo.transform.tag == "exit") {
					exit(hitInfo.transform);
				} 
			}
		}
		
		// The mouse path repeats the touch checks with the mouse position.
		if(Input.GetMouseButton(0))
		{
			ray1 = Camera.main.ScreenPointToRay(Input.mousePosition); 
			
			if (Physics.Raycast (ray1, out hitInfo, 100)) {
				if (hitInfo.transform.tag == "new_game") {
					new_game(hitInfo.transform);
				} else if (hitInfo.transform.tag == "statistics") {
					statistics(hitInfo.transform);
				} else if (hitInfo.transform.tag == "exit") {
					exit(hitInfo.transform);
				} 
			}
		}
	}
	
	void OnGUI(){
		GUILayout.BeginArea(new Rect(0, 0, Screen.width, 50)); 	
		
		// Global.stat is drawn in a 50-pixel strip across the top of the screen.
		GUILayout.Label(Global.stat, Style1);
		GUILayout.EndArea();
	}
}
