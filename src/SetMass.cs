/*
 * On start, gives every object tagged cube the configured Mass.
 */
using UnityEngine;

public class SetMass : MonoBehaviour {
public float Mass = 100;
	// Use this for initialization
	void Start () {
	GameObject[] ListCubes= GameObject.FindGameObjectsWithTag("cube");
		foreach(GameObject cube in ListCubes)cube.rigidbody.mass = Mass;
	}
}
