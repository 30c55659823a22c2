/*
 * On trigger entry, lifts the entering collider's parent rigidbody to 4 units above the first
 * surface a downward ray from height 200 over its x and z hits within 500 units.
 */
using UnityEngine;

public class AddForceCube : MonoBehaviour {

	void OnTriggerEnter(Collider other) {
		
		Vector3 pos=new Vector3 (other.gameObject.transform.parent.position.x, 200, other.gameObject.transform.parent.position.z);
		Ray ray1 = new Ray(pos, -Vector3.up);
		
		RaycastHit hitInfo;
		if (Physics.Raycast(ray1,out hitInfo ,500)) 
		{
			other.gameObject.transform.parent.rigidbody.position=hitInfo.point+new Vector3(0,4,0);
			
		}
	}
}
