/*
 * Homing sniper bullet: each frame it re-aims at the player and moves forward 300 units per second
 * until it enters the player's trigger, then hides itself, plays hit feedback and is destroyed one
 * second later.
 */
using UnityEngine;

public class sniperbullet : MonoBehaviour {
	public Transform player;
	public GameObject sniperui,hitsound,ScopeCamera;
	public Renderer bullet;
	bool hit;
	TrailRenderer trail;

	void Start(){
		transform.LookAt (player);
		sniperui.SetActive (true);
		trail =bullet.GetComponent<TrailRenderer>();
		
	}
	void Update(){
		if (hit==false) {
			transform.LookAt (player);
			transform.Translate (Vector3.forward * 300 * Time.deltaTime);
				}

	}
	void OnTriggerEnter(Collider o)
	{
		// The hit flag keeps a second overlap from repeating the effects.
		if (o.name == "Player" && hit==false)

		{

			trail.enabled =false;
			hit=true;
						ScopeCamera.SetActive(false);
						bullet.enabled=false;
						hitsound.SetActive(true);
						Destroy(gameObject,1f);
				}
		   
		}
		}
