/*
 * Moves along with the target car and recycles the cubes it bumps into, sending each one forward
 * so the road keeps going ahead of the player. Each recycled cube may, at random, be raised, a
 * meteor may be dropped on it, or a zombie may be placed on it. A separate timer briefly shows a
 * flash quad with a random texture and plays this object's sound.
 */
using UnityEngine;
using System.Collections; // Подключаем пространства имен
public class CarFollowCube : MonoBehaviour 
{
	public Transform target;
	public float change=-40.0f;
	public float changeCube=144.0f;
	public int maxRandom=25;
	
	public int maxRandomMeteor=100;
	public float mimPosZMeteor=-2000.0f;
	public Transform Meteor;

    public float mimPosZZombie = 0.0f;
	public int maxRandomZombie=200;
	public Transform Zombie;

    public bool MeteorCube = true;

    public float intervalFlashMax=15.0f;
    public float intervalFlashDlMax=3.0f;
    float intervalFlash = 15.0f;
    public Transform FlashQuad;
    public Texture[] FlashTex;
    float intervalFlashDl = 0.0f;
    AudioSource audio;

	/// <summary>
	/// The cube is moved forward whatever happens. The random events only run before the finish
	/// line and while MeteorCube is on.
	/// </summary>
	void OnCollisionEnter(Collision other)
	{
		if (other.gameObject.tag=="cube")
		{
			Vector3 tempos=other.gameObject.transform.position;
			float upcube=0;
            if (transform.position.z < Global.DistFinish && MeteorCube)
            {
                // Random.Range(0, 25) gives 0 to 24, so a cube is raised to height 7 about once in
                // 25 collisions.
                int RandomCube = Random.Range(0, maxRandom);
                if (RandomCube == 10) upcube = 7;
            }
			
			// The cube is dropped to y 0 and moved forward by changeCube. MoveCubes is then told
			// which height to move it to.
			other.gameObject.transform.position=new Vector3(tempos.x,0,tempos.z+changeCube);
			other.gameObject.GetComponent<MoveCubes>().targetY=upcube;
			other.gameObject.GetComponent<MoveCubes>().moves=true;
			
			if (Meteor) 
			{
                if (transform.position.z < Global.DistFinish && MeteorCube)
                {
                    int RandomMet = Random.Range(0, maxRandomMeteor);
                    // A meteor spawns 128 up and 227 ahead of this object and flies to the cube's
                    // new position, so it lands on the road ahead.
                    if (RandomMet == 1 && transform.position.z >= mimPosZMeteor)
                    {
                        Vector3 posMeteor = new Vector3(0, 128, transform.position.z + 227);
                        Transform newMeteor = Instantiate(Meteor, posMeteor, Quaternion.identity) as Transform;
                        newMeteor.GetComponent<FireMeteorControl>().targetPos = new Vector3(tempos.x, 0, tempos.z + changeCube);
                        newMeteor.GetComponent<FireMeteorControl>().move = true;
                    }
                    else
                    {
                        // Zombies are only rolled when a Meteor prefab is set and the meteor roll
                        // fails. The upcube check keeps them off raised cubes.
                        if (Zombie != null)
                        {
                            int RandomZombie = Random.Range(0, maxRandomZombie);
                            if (RandomZombie == 1)
                            {
                                if (transform.position.z >= mimPosZZombie && upcube == 0)
                                {
                                    Instantiate(Zombie, new Vector3(tempos.x, 4, tempos.z + changeCube), Quaternion.Euler(0, -180, 0));
                                }
                            }
                        }
                    }
                }
			}
			
		}
		if (other.gameObject.tag=="fire4") Destroy(other.gameObject);
	}
	
	void Start () 
	{
		audio = GetComponent<AudioSource>();
		intervalFlash = intervalFlashMax;
	}
	
	void Update () 
	{
		
		if (target) 
		{
			// The cube stays on x 0 and y 0 and trails the target by change along z (40 behind by
			// default).
			rigidbody.position = new Vector3(0, 0, target.position.z + change);
		}
		
		
	}

	void FixedUpdate()
	{
		
		if (FlashQuad) 
		{
			if (intervalFlash > 0) {
				intervalFlash -= Time.fixedDeltaTime;
			} else
			{
				if (FlashTex.Length > 0)
				{
					// Random.Range with ints excludes the maximum, so every texture can come up.
					int RandomTex = Random.Range(0,FlashTex.Length);
					FlashQuad.transform.renderer.material.SetTexture("_MainTex",FlashTex[RandomTex]);
				}
				// The integer range gives 0 to 10, so the next flash comes 15 to 25 seconds later
				// with the defaults.
				int RandomInterval = Random.Range(0,11);
				intervalFlash = intervalFlashMax + RandomInterval;
				FlashQuad.gameObject.SetActive(true);
				intervalFlashDl = intervalFlashDlMax;
				audio.Play();
			}
			
			// The quad stays visible until intervalFlashDl, set to intervalFlashDlMax when the
			// flash starts, counts down to zero.
			if (intervalFlashDl > 0) {
				intervalFlashDl -= Time.fixedDeltaTime;
			} else
			{
				FlashQuad.gameObject.SetActive(false);
			}
		}
		
	}
}
