/*
 * Enemy that waits for the player to enter its trigger, chases the player and stops in a ready
 * stance on contact. It takes damage from hero colliders named by prefix and dies from normal hits
 * or from two heavy finishers. It shares static state with States (heavy flag, damage values,
 * opponent and kill counts) and attack (index, deadpoint), and only the opponent child at
 * attack.index can be hit. Each kill adds 25 to a persistent xp total.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class villan : MonoBehaviour {
		public Transform player;
		public GameObject touch;
		public Animation canimation;
		/// <summary>
		/// active means the player has entered the trigger, IsMoving means the enemy is chasing in
		/// FixedUpdate, and touching means it is in fighting contact; dead blocks trigger handling
		/// and the chase.
		/// </summary>
		public bool active, IsMoving,dead,touching;
		public string runrandom;
		public float thrust,defaultheight;
		public int lifebackup, life;
		public Rigidbody Body;
		public Transform opponents;
		/// <summary>
		/// Name of the last hero collider that scored a hit, so the same body part cannot score
		/// again until it exits the trigger or actionnamereset clears the name after 1 s.
		/// </summary>
		public string herobodyname;
		public Transform gonelifesample;
		Transform gonelife;
		public AudioSource soundsource;
		public AudioClip hitsound;
		public GameObject kilmeasswell;
		public Text XpText;
		public Animation xpgainanim;
		int currentxp;

Transform neck;
		public Transform heavykickcontainer;
	// Use this for initialization
	void Start () {
				canimation = gameObject.GetComponent<Animation> ();
				thrust = 4f;
				Body = GetComponent<Rigidbody> ();
				setlifebasedonlevel ();
				lifebackup = 5;
				// Starting life comes from the first child's name parsed as an integer, so a child
				// named "7" gives 7 life; an exception from either call falls back to 4.
				try{
						lifebackup=int.Parse(transform.GetChild(0).name);
				}catch{
						lifebackup=4;
				}
				life = lifebackup;
				herobodyname = string.Empty;
				// Stored so the heavy finishers can put the body back at its starting height.
				defaultheight = transform.position.y;
			// -1 matches no child index, so no opponent starts out marked as already killed.
			attack.deadpoint = -1;
	}
		void setlifebasedonlevel(){
				lifebackup = 5;
		}
	
	void FixedUpdate () {
				// While chasing and alive, the enemy turns toward the player and moves forward at
				// 4 units per second, scaled by Time.deltaTime.
				if (IsMoving && !dead) {
						canimation.Play ("run");
			transform.LookAt(player);
						transform.Translate (Vector3.forward * 4f * Time.deltaTime);
				}
		}
		
		
		void OnTriggerEnter(Collider o){
		if(!dead){
				if (o.name == "Player" && !dead) {

						// The first player contact activates the enemy and starts the chase after
						// 0.5 s. A later contact while active stops it in the ready stance and
						// enables the touch object.
						if (!active) {
								active=true;
								StartCoroutine (followin1 ());
								
						} else if (active) {
								canimation["ready"].speed=0.6f;
								canimation.Play("ready");
								touch.active=true;
								IsMoving=false;
								touching=true;
					}

			return ;
				}

				// A hit counts only when all of these hold: the enemy is alive and in contact, no
				// heavy finisher is running, it is the child of opponents at attack.index, that
				// index is not the recorded dead one, and the collider is a hero part other than
				// the last one that scored.
				if (!dead && touching && opponents.childCount > 0 && States.heavy == false && opponents.childCount > attack.index && gameObject.GetInstanceID ()==opponents.GetChild (attack.index).gameObject.GetInstanceID() && attack.index!=attack.deadpoint && o.name.StartsWith ("hero") && herobodyname != o.name) {
						herobodyname = o.name;
						// herofist is matched by prefix, so several colliders can share it; the
						// other parts must match their names exactly.
						if (o.name.StartsWith ("herofist")) {
								//fist hit
								life -= States.fistdamage;
								showgonelife(States.fistdamage,life);
				// Disabling the striking collider stops the same strike from registering again.
				o.enabled=false;
								// checkdeath kills the enemy when life drops below 1. Otherwise
								// the hit animation restarts and ready is queued after it.
								if (!checkdeath ()) {
										soundsource.clip = hitsound;
										canimation["hit"].speed=0.6f;
										canimation.Stop();
										canimation.Play ("hit");
										canimation.PlayQueued ("ready");
								} else {
										gainxp ();
								}
						} else if (o.name == "herofoot") {
								//kick
								life -= States.kickdamage;
								showgonelife(States.kickdamage,life);
				o.enabled=false;
								if (!checkdeath ()) {
										soundsource.clip = hitsound;
										canimation["hit"].speed=0.3f;
										canimation.Stop();
										canimation.Play ("hit");
										canimation.PlayQueued ("ready");
								} else {
										gainxp ();
								}
						} else if (o.name == "heroknee") {

								//kick
								life -= States.kickdamage;
								showgonelife(States.kickdamage,life);
				o.enabled=false;
								if (!checkdeath ()) {
										soundsource.clip = hitsound;
										canimation["hit"].speed=0.3f;
										canimation.Stop();
										canimation.Play ("hit");
										canimation.PlayQueued ("ready");
								} else {
										gainxp ();
								}
						} else if (o.name == "herohead") {
								//head
								life -= States.foreheaddamage;
								showgonelife(States.foreheaddamage,life);
				o.enabled=false;
								if (!checkdeath ()) {
										soundsource.clip = hitsound;
										canimation["hit"].speed=0.3f;
										canimation.Play ("hit");
										canimation.PlayQueued ("ready");
								} else {
										gainxp ();
								}
						} else if (o.name == "herothrust") {
						// Neck finisher: it kills outright whatever the remaining life and shows a
						// loss of 100 with 0 life. Setting States.heavy blocks every further hit
						// and finisher until heavy1end clears the flag.
						if(!States.heavy){
						//neck hit
						StartCoroutine(heavy1end());
						StartCoroutine (actionnamereset ());
										dead = true;
										life -= 100;
						showgonelife(100,0);
										States.opponentcount--;
										touch.active=false;
										transform.GetComponent<SphereCollider> ().enabled = false;
										transform.GetComponent<CapsuleCollider> ().enabled = false;
										canimation.Stop();
										canimation.Play ("strangled");
						// Parented to the hero's neckpoint so it follows the strangle; heavy1end
						// detaches it after 1.5 s.
						transform.parent=o.transform.Find("neckpoint");
						// Fixed local pose relative to the neckpoint.
						transform.localEulerAngles=new Vector3(33f,53f,84f);
						transform.localPosition=new Vector3(0.751f,-0.099f,-1.288f);
						States.heavy=true;
						}
				} else if (o.name == "heroheavykick") {
						// Heavy kick finisher: it does the same kill bookkeeping as the neck
						// finisher but disables only the capsule collider, hands the body to
						// heavykickcontainer, and heavy2end releases it.
						if(!States.heavy){
						//heavy kick
						StartCoroutine(heavy2end());
						StartCoroutine (actionnamereset ());
										dead = true;
										life -= 100;
						showgonelife(100,0);
										States.opponentcount--;
										touch.active=false;
										transform.GetComponent<CapsuleCollider> ().enabled = false;
								heavykick();
						States.heavy=true;
								}
				}	
		}
		}else if(States.heavy){
				if (o.name.StartsWith ("collider")||o.name.StartsWith("building")||o.name.StartsWith("lasergrid")) {
						canimation.Stop();
						canimation.Play("die1");
				}
				}
	 }
		/// <summary>
		/// Snaps the container to this enemy's pose, then parents the enemy under it so the
		/// container carries the body.
		/// </summary>
		void heavykick(){
				canimation.Stop();
				canimation.Play("die3");
				heavykickcontainer.position=transform.position;
				heavykickcontainer.rotation=transform.rotation;
				transform.parent=heavykickcontainer;
		}
		/// <summary>
		/// Spawns floating text at the enemy showing the damage as "-N" and the remaining life,
		/// with negative life shown as 0. For example, gone 3 with life -1 shows "-3" and "0". The
		/// life parameter hides the field.
		/// </summary>
		void showgonelife(int gone,int life){
				gonelife = Instantiate (gonelifesample, transform.position, Quaternion.identity);
				gonelife.Find ("gone").GetComponent<TextMesh> ().text = "-"+ gone+string.Empty ;
				if (life > 0) {
						gonelife.Find ("life").GetComponent<TextMesh> ().text = life+string.Empty;
				} else {
						gonelife.Find ("life").GetComponent<TextMesh> ().text = "0";
				}
	}
		void OnTriggerExit(Collider o){
	if(!dead){
				// When the player leaves while the enemy is standing still and active, contact
				// ends and the chase restarts after 0.5 s. Otherwise an active enemy that is not
				// touching gives up and idles.
				if (o.name == "Player") {
						if (!IsMoving && active) {
								touching = false;
								StartCoroutine (followin1 ());
			return ;
						}
						if (active && !touching) {
								active=false;
								IsMoving=false;
								touching=false;
								canimation.Play ("idle");	
						}
				}else if (o.name.StartsWith ("hero")) {
						// A hero part leaving clears the last-hit name so that part can score
						// again.
						herobodyname = string.Empty;
				}
		}
	}
		
	/// <summary>
	/// Starts the chase only if, after the delay, the enemy is still active, not touching and not
	/// already moving.
	/// </summary>
	IEnumerator followin1(){
			yield return new WaitForSeconds (0.5f);
			if (!touching && active && !IsMoving){
				IsMoving=true;	
			}
	}
	/// <summary>
	/// Removes the enemy 6 s after death, so the death animation has time to play.
	/// </summary>
	IEnumerator destroy(){
				yield return new WaitForSeconds (6f);
				Destroy (gameObject);
		}
	IEnumerator actionnamereset(){
				yield return new WaitForSeconds (1f);
				herobodyname = string.Empty;
		}
	/// <summary>
	/// Ends the neck finisher after 1.5 s. It detaches the body from the hero, awards xp, restores
	/// the starting height, plays die1, schedules removal, counts the kill and clears States.heavy
	/// so hits are accepted again.
	/// </summary>
	IEnumerator heavy1end(){
			yield return new WaitForSeconds (1.5f);
			herobodyname= string.Empty;
			transform.parent = null;
			gainxp ();
			transform.position=new Vector3(transform.position.x,defaultheight,transform.position.z);
		canimation.Play("die1");
			justdie ();
						States.killcount++;
						States.heavy=false;
	}
	/// <summary>
	/// Same as heavy1end, but it leaves the die3 animation started by heavykick playing.
	/// </summary>
	IEnumerator heavy2end(){
			yield return new WaitForSeconds (1.5f);
			herobodyname=string.Empty;
			transform.parent=null;
		gainxp ();
		transform.position=new Vector3(transform.position.x,defaultheight,transform.position.z);
			justdie ();
						States.killcount++;
						States.heavy=false;
	}
		/// <summary>
		/// Destroys the linked kilmeasswell object if one is set, then schedules removal of this
		/// enemy.
		/// </summary>
		void justdie(){
		if (kilmeasswell != null) {
						Destroy (kilmeasswell);
		}
						StartCoroutine (destroy ());
		}
		void resetstance(){
				transform.position = new Vector3 (transform.position.x, player.position.y, transform.position.z);
		}
		/// <summary>
		/// Adds 25 to the xp total in PlayerPrefs (100 becomes 125), plays the gain animation and
		/// shows the new total.
		/// </summary>
		void gainxp(){
				currentxp = PlayerPrefs.GetInt ("xp", 0);
				currentxp += 25;
				PlayerPrefs.SetInt ("xp", currentxp);
		xpgainanim.Stop ();
		xpgainanim.Play ("goneherolife");
		refreshxp ();
		}
		void refreshxp(){
				XpText.text = currentxp + string.Empty;
		}
		/// <summary>
		/// Runs after every normal hit. It clears the last-hit name after 1 s and levels the enemy
		/// with the player. When life is below 1 it kills the enemy, updates the shared counts,
		/// schedules removal and returns true; otherwise it returns false.
		/// </summary>
		bool checkdeath(){
						StartCoroutine (actionnamereset ());
						resetstance ();
						if (life < 1) {
								soundsource.clip = hitsound;
								canimation["hit"].speed=0.6f;
								canimation.Play ("hit");
								// Integer Random.Range excludes the maximum, so die1 or die2 is
								// queued after the hit.
								canimation.CrossFadeQueued ("die" + Random.Range (1, 3));
								gameObject.GetComponent<CapsuleCollider> ().enabled = false;
								dead = true;
								transform.parent = null;
								States.opponentcount--;
								States.killcount++;
						// Hits are rejected while attack.index still equals this recorded value.
						attack.deadpoint=attack.index;
						if (kilmeasswell != null) {
								Destroy (kilmeasswell);
						}
				StartCoroutine (destroy ());
								return true;
						}
						return false;
		}
	
}
