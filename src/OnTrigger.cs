/*
 * When a collider whose parent is tagged Player enters, it destroys that parent, sets Dead for
 * Menu and spawns optional effects.
 */
using UnityEngine;

public class OnTrigger : MonoBehaviour {
 public Transform boom;
	public Transform WavUdar;
	public Transform Dust;
	
	 void OnTriggerEnter(Collider other) {
		
		 if(other.transform.parent != null && other.transform.parent.gameObject.tag == "Player") {
			 // The position is read before Destroy, so the effects appear where the player was.
			 Vector3 vektor = other.transform.parent.gameObject.transform.position;
			Global.TimeLife = 0;
			 Destroy(other.transform.parent.gameObject);
			 Global.Dead = true;
			 if(boom){Instantiate(boom,vektor,Quaternion.identity);}
			 if(WavUdar){Instantiate(WavUdar,vektor,Quaternion.identity);}
			 if(Dust){Dust.particleEmitter.localVelocity = new Vector3(0.8f,0,0);}
		 	}
	 }
}
