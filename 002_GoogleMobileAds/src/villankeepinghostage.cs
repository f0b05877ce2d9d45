/*
 * Armed enemy whose first contact with the player, while it is alive, triggers one delayed shot.
 * Start sets life the same way as the chasing enemy, from the first child's name with a fallback
 * of 4, and resets attack.deadpoint. This class itself never lowers life.
 */
using UnityEngine;
using System.Collections;

public class villankeepinghostage : MonoBehaviour {
		public Transform player;
		public GameObject touch;
		public Animation canimation;
		public bool active, go,dead,touching;
		public string runrandom;
		public float thrust,defaultheight;
		public int lifebackup, life;
		public Rigidbody rb;
		public Transform opponents;
		public string herobodyname;
		public Transform gonelifesample,gonelife;
		public AudioSource soundsource;
		public AudioClip hitsound,darthitsound;
		public GameObject kilmeasswell;
		public GameObject bullet;
		public Transform gunpos;
		// Use this for initialization
		void Start () {
				canimation = gameObject.GetComponent<Animation> ();
				thrust = 4f;
				rb = GetComponent<Rigidbody> ();
				setlifebasedonlevel ();
				lifebackup = 5;
				try{
						lifebackup=int.Parse(transform.GetChild(0).name);
				}catch{
						lifebackup=4;
				}
				life = lifebackup;
				herobodyname = string.Empty;
				defaultheight = transform.position.y;
			attack.deadpoint = -1;
		}
		void setlifebasedonlevel(){
				lifebackup = 5;
		}

		void OnTriggerEnter(Collider o){
				if (!dead) {

						// active is set before the coroutine starts, so later player contacts
						// never fire again.
						if (o.name == "Player" && !dead && !active) {

								active=true;
								StartCoroutine (execute ());
						}

				}
		}
		/// <summary>
		/// After 0.5 s it plays shootgun, queues shootgun again and then ready, and spawns one
		/// bullet at gunpos's position and rotation.
		/// </summary>
		IEnumerator execute(){
				yield return new WaitForSeconds (0.5f);
				
				canimation["shootgun"].speed=0.6f;
				canimation.Play("shootgun");
				canimation.PlayQueued("shootgun");
				canimation.PlayQueued ("ready");
				Instantiate(bullet,gunpos.position,gunpos.rotation);
		}
}
