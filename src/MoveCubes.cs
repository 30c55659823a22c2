using UnityEngine;

public class MoveCubes : MonoBehaviour {

	 public float targetY;  // y-coordinate for cube to move to
    public float speed = 10f;  // movement speed
	public bool moves = true; //To know if cube needs to move
	void Start () {
	
	}

	
	// Update is called once per frame
	void Update () {
		//Checks if cube should move
		if (moves){
			//Checks if game object is below the intended y-coordinate, and then moves it to that position
			if( transform.position.y < targetY ){
				// Rises at speed units per second while below targetY.
				transform.position = new Vector3( transform.position.x, transform.position.y + speed * Time.deltaTime, transform.position.z );
			}
			else if( transform.position.y > targetY ){
				// Anything above targetY snaps down to it at once, so overshooting the rise is
				// clamped on the next frame.
				transform.position= new Vector3( transform.position.x, targetY, transform.position.z );			
			}
		}
		
	}
}
