/*
 * Casts a ray down along this object's negative up axis each frame and sets Contact on a
 * panel-tagged hit. While GravMove sets act, it shifts the rigidbody by the gap to HeightD.
 */
using UnityEngine;




public class GraveEngineCUP : MonoBehaviour {
		private RaycastHit hit;
    private Vector3 Nap;
	public bool Contact;
	public bool act=false;
	
	public float smoothTime = 1f;
	private Vector3 velocity = Vector3.zero;
	public float HeightD = 1f;
	private Ray ray= new Ray();
	public float Dist = 1000f;

    // Use this for initialization
    void Start () 
	{
       
	}
	void GravMoveG(){
		
		if(hit.distance < HeightD){
			Debug.DrawLine(ray.origin, hit.point,Color.blue);
				}else if(hit.distance > HeightD){
					Debug.DrawLine(ray.origin, hit.point,Color.red);
				}
				// With HeightD 1, a hit at 0.6 lifts it 0.4, and a hit at 1.5 lowers it 0.5,
				// reaching the height in one step.
				rigidbody.position = rigidbody.position + transform.up * ((HeightD - hit.distance)*1f);
	}
	// Update is called once per frame
	void Update () {
		 ray = new Ray(transform.position, transform.up*-1);
				if (Physics.Raycast(ray, out hit, Dist))
        {
				if(hit.transform.tag == "panel"){
					Contact = true;
				Debug.DrawLine(ray.origin, hit.point,Color.yellow);
				if(act){
					GravMoveG();
				}}else{Contact = false;}
				}else{Contact = false;}
	}
		
	void OnGUI() {

	}
}
