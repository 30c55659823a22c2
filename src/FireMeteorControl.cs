using UnityEngine;

/// <summary>
/// Meteor dropped by CarFollowCube: while move is set it flies straight to targetPos at speed
/// units per second and stops there.
/// </summary>
public class FireMeteorControl : MonoBehaviour {
	public Vector3 targetPos;
	public bool move=false;
	public float speed=100.0f;

	void Update () {
		if (move) {
			transform.position = Vector3.MoveTowards (transform.position, targetPos, speed * Time.deltaTime);
			if (transform.position == targetPos) move = false;
		}
	}
}
