/*
 * Drives a zombie that plays its climb animation, then after four seconds walks along the ground
 * toward Global.car. A hit from a Player-tagged object disables its animation, stops its movement
 * and shows blood for two seconds. The anim object is destroyed once it falls, strays too far or
 * drops behind the car.
 */
using UnityEngine;

public class Zombe : MonoBehaviour {
	public Transform anim;
	public Transform blood;
	public float speed=0.5f;
	private bool dead;
	/// <summary>
	/// Seconds before walking starts, counted down in Update.
	/// </summary>
	float climbTime=4f;
	float bloodTime;


	void Start () {
	
		if (anim && !anim.animation.IsPlaying ("climb")) {
			anim.animation.Play ("climb");
		}
	}

	void FixedUpdate () 
	{

		if (Global.car && anim) {
			float dist=Vector3.Distance(transform.position,Global.car.position);
			
			// Beyond 240 units, below y -4, or more than 30 units behind the car in z destroys the
			// anim object, after which the anim checks fail and movement stops.
			if(dist>240 || transform.position.y<-4 || (transform.position.z-Global.car.position.z<-30))
			{
				Destroy(anim.gameObject);
			}
		}

	}

	void Update () 
	{
		if (climbTime > 0)
			climbTime -= Time.deltaTime;
		else // start move
		if (Global.car && anim && !dead) {


			if (!anim.animation.IsPlaying ("walk1")) {
				anim.animation.Play ("walk1");
				anim.animation ["walk1"].speed=speed;

			}

			// Heights are zeroed so the direction stays horizontal; the zombie faces the car and
			// moves speed units per second.
			Vector3 targetPoint=new Vector3(Global.car.position.x,0,Global.car.position.z);
			Vector3 ownPoint=new Vector3(anim.transform.position.x, 0, anim.transform.position.z);
			Vector3 direction= targetPoint-ownPoint;

			direction=direction.normalized;
			anim.transform.forward=direction;
			anim.rigidbody.position+=direction*speed*Time.deltaTime;
		
		}

		if (bloodTime > 0) {
			bloodTime -= Time.deltaTime;
			
			if (blood && ! blood.gameObject.activeSelf)
				blood.gameObject.SetActive (true);

		} else if (blood && blood.gameObject.activeSelf)
				blood.gameObject.SetActive (false);
	
	}

	void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "Player" && anim) {
			if(!dead)
			{
				dead=true;
				anim.animation.enabled=false;
			}
			
			// Every Player hit restarts the two-second blood timer, even after death.
			bloodTime=2;
		}
	}
}
