/*
 * Publishes PosZ as Global.DistFinish at start, then spawns the succube prefab 500 units beyond
 * PosZ when the target first reaches that z; Inst limits it to one spawn.
 */
using UnityEngine;

public class SuccubusActiveCS : MonoBehaviour {

	public Transform target;
	public float PosZ=3000;

	public Transform succube;
	private bool Inst;

	void Start () {
		Global.DistFinish = PosZ;
	}

	void Update () 
	{
		if (!Inst && target && succube) {
			if (target.position.z >= PosZ) {
				Inst = true;
				Instantiate (succube, new Vector3 (2, 4, PosZ+500), Quaternion.identity);
			}
		}
	}
}
