/*
 * Each frame this object turns to face the target, then is clamped to FactorDistance from a point
 * CorrectionHeight above the target along its own up axis.
 */
using UnityEngine;

public class ForwardTarget : MonoBehaviour {
	public Transform target;
	public float FactorDistance = 20;
	public float CorrectionHeight = 3;
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(target){
			Vector3 forwardTemp = target.position - transform.position;
			forwardTemp.Normalize();
			transform.forward = forwardTemp;
			Vector3 TarPos = target.position + transform.up * CorrectionHeight;
			float dist =Vector3.Distance(transform.position, TarPos);
			if(dist > FactorDistance){
				Vector3 forwardTemp2 = transform.position - TarPos;
				forwardTemp2.Normalize();
				// For example, at 30 units with FactorDistance 20, it moves 10 units closer along
				// the same line.
				transform.position = TarPos + forwardTemp2 * FactorDistance;
			}
		}
	}
}
