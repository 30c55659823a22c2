/*
 * Drives a rigidbody from keyboard input. The axes accelerate it, Left Shift gives an upward
 * velocity kick, and E and Q spin it. Each frame it lets every GraveEngineCUP in Vhile hold its
 * height only while all of them report panel contact.
 */
using UnityEngine;

public class GravMove : MonoBehaviour {
	public Transform[] Vhile;
	public Transform ves;
	public float speed = 50;
	public float HeightD = 1f;
	private RaycastHit hit;  
	private bool Contact;
	
	public float smoothTime = 1f;
private Vector3 velocity = Vector3.zero;
	private Ray ray= new Ray();
	void Start () {
		if(ves){
	rigidbody.centerOfMass = ves.localPosition;
		}
	}
	
	// Update is called once per frame
	void Update () {
		rigidbody.AddRelativeForce(Input.GetAxis ("Horizontal") * speed, 0, Input.GetAxis ("Vertical") * speed, ForceMode.Acceleration);
		
		
		
		
		if (Input.GetKeyDown (KeyCode.LeftShift)) {
			rigidbody.AddRelativeForce (0, 500, 0, ForceMode.VelocityChange);
		}
		float turn=0f;
	if(Input.GetKey (KeyCode.E)){
			turn = 1f;
		}
		if(Input.GetKey (KeyCode.Q)){
			turn = -1f;
		}
		rigidbody.AddRelativeTorque(0,turn,0,ForceMode.VelocityChange);
	
	
		
		// Act stays true only if every entry touches a panel, so one miss switches hovering off
		// for all of them. Each Vhile entry must carry a GraveEngineCUP.
		int i = 0; bool Act = true;
		for(;i<Vhile.Length;i++){
	if(!Vhile[i].GetComponent<GraveEngineCUP>().Contact) Act = false;
}
		i = 0;
		for(;i<Vhile.Length;i++){
			Vhile[i].GetComponent<GraveEngineCUP>().act =  Act;
		}
	}
	
	void OnGUI() {
		
	}
}
