/*
 * Follows the target on X and Z with a fixed Z offset, keeps its own height, and scrolls its first
 * material's texture diagonally.
 */
using UnityEngine;

public class Lawa : MonoBehaviour {
private float offset;
	
	public Transform target;
	public float Factor2 = 0.2f;
	public float change = -134f;
	 void Start () {	
		
	}

	// Update is called once per frame
	void Update () {

		
				if(target){
					transform.position = new Vector3(target.position.x,transform.position.y,target.position.z + change);
				}
		offset += Time.deltaTime * Factor2;
	        offset = Wrap(offset);
			transform.renderer.materials[0].mainTextureOffset = new Vector2( offset, offset);
	}
	
		/// <summary>
		/// Wraps by a single step of one, which is enough for small per-frame increments: 1.05
		/// becomes 0.05.
		/// </summary>
		public static float Wrap(float value){
		if(value<0){
			value++;
		}
		if(value>1){
			value--;
		}
		return value;
	}
}
