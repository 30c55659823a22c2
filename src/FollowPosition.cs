using UnityEngine;

public class FollowPosition : MonoBehaviour {
	public Transform target;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// With no target set the object stays where it was; the position is copied each frame, not
		// the rotation.
		if(target){
			transform.position = target.position;
		}
	}
}
