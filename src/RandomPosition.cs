using UnityEngine;

public class RandomPosition : MonoBehaviour {

	public int fps = 30;
	private float rangeX;
	public float x = 1;
	private float rangeY;
	public float y = 2;
	private float rangeZ;
	public float z = 3;
	
	/// <summary>
	/// Each axis gets a random phase in [0, x), [0, y) or [0, z), so the axes and instances sway
	/// out of step.
	/// </summary>
	void Start () {
		rangeX = Random.Range(0,x);
		rangeY = Random.Range(0,y);
		rangeZ = Random.Range(0,z);
	}
	
	void Update () {
		
		Vector3 kef = new Vector3 (Time.deltaTime*Mathf.Sin(Time.time + rangeX) * x, Time.deltaTime*Mathf.Sin(Time.time + rangeY) * y, Time.deltaTime*Mathf.Sin(Time.time + rangeZ) * z);
		transform.position += kef;
	}
}
