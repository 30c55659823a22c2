/*
 * Makes the object drift on each axis along a sine wave whose per-frame step is scaled by that
 * axis's amplitude and by Time.deltaTime.
 */
using UnityEngine;

public class RandomPosition : MonoBehaviour {

	public int fps = 30;
	private float phaseX;
	public float x = 1;
	private float phaseY;
	public float y = 2;
	private float phaseZ;
	public float z = 3;
	
	void Start () {
		// Each phase is drawn between 0 and its axis amplitude, so objects sharing this script
		// start out of step.
		phaseX = Random.Range(0,x);
		phaseY = Random.Range(0,y);
		phaseZ = Random.Range(0,z);
	}
	
	void Update () {
		
		Vector3 move = new Vector3 (Time.deltaTime*Mathf.Sin(Time.time + phaseX) * x, Time.deltaTime*Mathf.Sin(Time.time + phaseY) * y, Time.deltaTime*Mathf.Sin(Time.time + phaseZ) * z);
		transform.position += move;
	}
}
