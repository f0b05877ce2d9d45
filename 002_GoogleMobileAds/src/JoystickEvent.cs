/*
 * Runs the hero's side of a fight. A trigger collider counts opponents as their "HandBody"
 * colliders enter and leave, and it moves each one under opponents. The first opponent starts an
 * attack loop that picks a random opponent every fightgap seconds. Colliders named fist to fist60,
 * lasergrid, sniperlaser, the sniper bullet clone and bombblast take life away, and a block cuts
 * fist damage according to States.blockunits. Static States flags link this to other scripts.
 * EasyJoystick callbacks set walking and camera state, and Escape toggles pause.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class JoystickEvent : MonoBehaviour
{
	public callad ad;
	public AudioClip clip;
	/// <summary>
	/// The source's original clip, saved in Start so that switchback can put it back after the
	/// fight music.
	/// </summary>
	AudioClip clip0=null;
	public AudioSource source;
	Animation sourceanim;
	/// <summary>
	/// switching is true while a music coroutine is waiting, and every caller checks it, so start
	/// and stop sequences never overlap.
	/// </summary>
	bool fightmusic=false, musicplaying=false,switching=false;
	int background;



	public Animation blocked;
	 
	//character animator
	public Animator hero;

	//amimation
	public Animation camanimation, camaxisanimation,bloodyanimation, blockscreenanimation;

	//the hero trasform 
	public Transform herotransform, viewpoint,cam,camaxis;

	//enemy tranformt
	public Transform enemydirestion;
	public Button actionbutton,heavybutton;
	public bool thisattacking = false, thisaction = false, resettingcam=false,camatorigin=false,engaging=false;
	public int fightgap;
	/// <summary>
	/// A random token for the current attack loop; a loop whose id no longer matches stops at its
	/// next check.
	/// </summary>
	public int engagingid;

	//the fight game object
	public Transform opponents, villan;

	//life bar
	public float xbackup;
	public Image lifebar;
	/// <summary>
	/// lifebackup is the maximum life read from PlayerPrefs "life" (default 100); it is the
	/// denominator of the life bar fill.
	/// </summary>
	float life, lifebackup;
	public Text lifetext;
	public GameObject gameover,wasted, pause, jys;
	public bool paused = false,dead;

	/// <summary>
	/// Tutorial popups appear only while this equals 1.
	/// </summary>
	int tutorial;
	public GameObject tutorial1, tutorial2,tutorial3;
	public Text gonetext;
	public Animation gonetextanim;

	public Transform sniperbulletsample;
	Transform sniperbullet;
	public Transform sniperlaser;
	public GameObject bulletcam;

	/// <summary>
	/// The damage that gets through a block, set by blockdamagecalculator just before each blocked
	/// hit is applied.
	/// </summary>
	int blockdamage;
	int blockunits;
	/// <summary>
	/// Chooses tutorial3 for the first counterattack prompt and tutorial2 for later ones.
	/// </summary>
	bool firstattack=true;


	/// <summary>
	/// Opens the pause overlay on every pause-state callback Unity sends while States.playing is
	/// true.
	/// </summary>
	void OnApplicationPause()
	{
		if (States.playing) {
			pausestuff ();
		}
	}
	// Use this for initialization
	void Start ()
	{
		firstattack = true;
		tutorial = PlayerPrefs.GetInt ("fighttutorial", 0);
		tutorial = 0;
		background = PlayerPrefs.GetInt ("background", 0);
		blockdamage = 0;
		camatorigin = false;
		// States is static, so the opponent count starts at zero here to match this scene's
		// trigger contacts.
		States.opponentcount = 0;
		fightgap = 2;



		lifebackup = PlayerPrefs.GetInt ("life",100);
		// Sets the States damage values for punch, kick and weapons from their stored levels
		// before life is shown.
		updatedamages ();
		life = lifebackup;
		lifetext.text = life + "";


		// Music switching is enabled only when a source is set; its Animation must hold an "offon"
		// clip for stopin2.
		if (source != null) {
			fightmusic = true;
			sourceanim = source.GetComponent<Animation> ();
			clip0 = source.clip;
		}

		// If no object named "ad" exists, the exception is swallowed and ad keeps whatever value
		// it already had.
		try
		{	ad= GameObject.Find("ad").GetComponent<callad>();

		}catch{}

	}
	//we detect another one just came into our trigger zone
	//if thats the first one then we need to hit the hand singal and engange the enemy 

	void startfightmusic()
	{
		StartCoroutine (startin2 ());
	}
	/// <summary>
	/// Waits one second and checks the count again, so a brief contact does not switch to the fight
	/// clip.
	/// </summary>
	IEnumerator startin2()
	{
		switching = true;
		yield return new WaitForSeconds (1f);
		if (States.opponentcount >= 1) {
			source.volume = 0.4f;
			source.Stop ();
			source.loop = true;
			source.clip = clip;
			source.Play ();
			musicplaying = true;
			switching = false;
		} else {
			switching = false;
		}

	}

	void stopfightmusic()
	{

		print ("opp0");
		StartCoroutine (stopin2 ());
	}
	/// <summary>
	/// After two seconds with no opponents it plays "offon" on the source, and switchback restores
	/// clip0 two seconds later; if an opponent came back, it only clears switching.
	/// </summary>
	IEnumerator stopin2()
	{
		switching = true;
		yield return new WaitForSeconds (2f);
		if (States.opponentcount < 1) {
			musicplaying = false;
			sourceanim.Play ("offon");
			StartCoroutine (switchback ());

		} else {

			switching = false;
		}

	}

	/// <summary>
	/// switching stays true through this wait, which stops Update and the triggers from starting
	/// another switch.
	/// </summary>
	IEnumerator switchback()
	{
		switching = true;
		yield return new WaitForSeconds (2f);
		switching = false;
		source.Stop ();
		source.loop = true;
		source.clip = clip0;
		source.Play ();
	}

	void OnTriggerEnter (Collider o)
	{
		//enter into the trigger zone
		if (o.name.Equals ("HandBody")) {
			
			// Putting the opponent's root under opponents lets chooseandattack select it by child
			// index.
			o.transform.parent.parent = opponents;
			States.opponentcount++;
			if (background == 1 && States.opponentcount >= 1 && fightmusic && !musicplaying && !switching) {
				startfightmusic ();
			}
			//engage
			if (States.opponentcount <= 1) {
				

				//a coroutine therefore you can stop it
				engagingid = Random.Range (0, 100);
				engage (engagingid);

				// A count below 1 here means it was negative before the increment, so it is raised
				// to 1.
				if (States.opponentcount < 1) {
					States.opponentcount = 1;
				}
			}
			engaging = true;
			hero.SetFloat ("walk", 0);
			hero.SetFloat ("hand", 1);

		}
		//get hit
		else if (o.name.Equals ("fist")) {
			//if hero blocked
			if (!States.blocking) {
				// Unblocked damage by fist name: fist 20, fist30 30, fist40 40, fist50 50, fist60
				// 60.
				hit ();

				life = life - 20;

				goneherolife (20);
				updatelifebar ();
				checkdeath ();
			} else {
				// A blocked hit turns the hero to the yaw of enemydirestion, which chooseandattack
				// pointed at the attacker.
				turn (new Vector3 (0, enemydirestion.eulerAngles.y, enemydirestion.eulerAngles.z));
				block ();
				// Blocked fist damage by blockunits: 2 gives 0, 1 or 2; fist30 uses 8 (0, 4, 8),
				// up to fist60 with 20 (0, 10, 20).
				blockdamagecalculator (2);

				life = life - blockdamage;

				goneherolife (blockdamage);



				updatelifebar ();

				checkdeath ();

			}


		} else if (o.name.Equals ("fist30")) {
			if(!States.blocking)
			{
				
				
				hit ();

				life = life - 30;

				goneherolife (30);


				updatelifebar ();
				checkdeath ();
			}
			else
			{
				turn(new Vector3 (0, enemydirestion.eulerAngles.y, enemydirestion.eulerAngles.z));
				block ();
				blockdamagecalculator (8);

				life = life - blockdamage;

				goneherolife (blockdamage);


				updatelifebar ();
				checkdeath ();

			}

		}
		else if (o.name.Equals ("fist40")) {
			if(!States.blocking)
			{
				
				
				hit ();

				life = life - 40;
				goneherolife (40);


				updatelifebar ();
				checkdeath ();
			}
			else
			{
				turn(new Vector3 (0, enemydirestion.eulerAngles.y, enemydirestion.eulerAngles.z));
				block ();
				blockdamagecalculator (12);
				life = life - blockdamage;

				goneherolife (blockdamage);




				updatelifebar ();
				checkdeath ();

			}

		} else if (o.name.Equals ("fist50")) {
			if(!States.blocking)
			{
				
				
				hit ();

				life = life - 50;
				goneherolife (50);


				updatelifebar ();
				checkdeath ();
			}
			else
			{
				turn(new Vector3 (0, enemydirestion.eulerAngles.y, enemydirestion.eulerAngles.z));
				block ();
				blockdamagecalculator (16);
				life = life - blockdamage;
				goneherolife (blockdamage);


				updatelifebar ();
				checkdeath ();

			}

		} else if (o.name.Equals ("fist60")) {
			if(!States.blocking)
			{
				
				
				hit ();

				life = life - 60;
				goneherolife (60);


				updatelifebar ();
				checkdeath ();
			}
			else
			{
				turn(new Vector3 (0, enemydirestion.eulerAngles.y, enemydirestion.eulerAngles.z));
				block ();
				blockdamagecalculator (20);
				life = life - blockdamage;
				goneherolife (blockdamage);


				updatelifebar ();
				checkdeath ();

			}

		}
		//cannot be blocked
		//laser grid
		else if(o.name.Equals("lasergrid"))
		{
			print("lasergrid");
			// The laser grid cannot be blocked; 500 takes default life of 100 down to -400, and
			// playing is cleared before checkdeath.
			life = life - 500;
		hit ();
			goneherolife (500);
			updatelifebar ();
			States.playing = false;
			checkdeath ();

		}
		//sniper bullet
		else if(o.name.Equals("sniperlaser") && States.playing)
		{
			print("sniperlaser");

			// The bullet spawns at the laser's parent position, and time runs at 0.2 until the
			// bullet hits.
			snipeme (o.transform.parent.position);
			Time.timeScale = 0.2f;

		}
		else if(o.name.Equals("sniperbullet(Clone)" ))
		{
			print("sniperbullet");
			// The bullet hit restores normal time, switches back to the main camera and deals 500.
			Time.timeScale = 1;
		
			life = life - 500;
		hit ();
			goneherolife (500);
			bulletoff ();
			updatelifebar ();
			checkdeath ();
			herosnipered ();
		}
		//bomb blast
		else if(o.name.Equals("bombblast"))
		{
			print("bombblast");
			life = life - 500;
			updatelifebar ();
			// justdie skips checkdeath, so this path neither hides the joystick nor starts the
			// game-over panels.
			justdie ();
			print (o.name);
		}
	}
	void OnTriggerExit(Collider o)
	{		
		if (o.name.Equals ("HandBody")) {
			o.transform.parent.parent = null;
			// relax lowers the guard only when the count drops below 1.
			States.opponentcount--;
			relax ();
			if (background == 1 && States.opponentcount < 1 && fightmusic && musicplaying && !switching) {
				stopfightmusic ();
			}
		}
		else if (o.name.StartsWith ("fist")) {
			hero.SetBool ("hit", false);
			hero.SetBool ("block1", false);
			hero.SetBool ("block2", false);

		}
		//sniperbullet
		else if(o.name.Equals("sniperlaser"))
		{
			sniperlaser.gameObject.SetActive (false);
		}
		else if(o.name.Equals("sniperbullet(Clone)" ))
		{
			hero.SetBool ("hit", false);
			hero.SetBool ("block1", false);
			hero.SetBool ("block2", false);

			sniperlaser.gameObject.SetActive (false);
		}
		//lazer grid dont need to do anything

	}

	void herosnipered()
	{
		hero.SetBool ("hit", false);
		hero.SetBool ("block1", false);
		hero.SetBool ("block2", false);

		sniperlaser.gameObject.SetActive (false);
	}
	void goneherolife(int n)
	{
		// A fully blocked hit (0) shows no floating number.
		if (n != 0) {
			gonetext.text = "-" + n;

			gonetextanim.Stop ();
			gonetextanim.Play ("goneherolife");
		}
	}
	void engage(int id)
	{
		StartCoroutine (chooseandattack (id));
	}
	void checkdeath()
	{

		// Death comes at zero life or below: from 100, five hits of 20 end the hero.
		if (life <= 0) {
			jysoff ();
		
			hero.SetInteger ("action", 0);
			hero.SetInteger ("action", -1);
			dead = true;
			gameoverstuff ();
			States.playing = false;



		}

		// Any hit that reaches checkdeath also closes an open tutorial.
		if(States.showingtutorial)
		{
			tutorialoff ();
		}
	}
	void jysoff()
	{
		jys.SetActive (false);
	}
	void justdie()
	{
		

		hero.SetInteger ("action", 0);
		hero.SetInteger ("action", -1);
		dead = true;
	}
	void gameoverstuff()
	{
		States.playing = false;
		print ("JY OFF");
		jys.SetActive (false);
		StartCoroutine (gameoverin2 ());


	}
	/// <summary>
	/// Shows the game-over and "wasted" panels two seconds after death.
	/// </summary>
	IEnumerator gameoverin2()
	{
		yield return new WaitForSeconds (2f);
		gameover.SetActive (true);
		wasted.SetActive (true);
	}
	//what pops up when pause button pressed
	public void pausestuff()
	{

		gameover.SetActive (true);
		pause.SetActive (true);
		paused = true;
		jys.SetActive (false);
		if(ad!=null)
		{
			ad.showad();
		}
		// WaitForSeconds uses scaled time, so a timeScale of 0 freezes every coroutine here until
		// unpausestuff.
		Time.timeScale = 0;

	}
	void  unpausestuff()
	{
		gameover.SetActive (false);
		pause.SetActive (false);
		paused = false;
		jys.SetActive (true);
		Time.timeScale = 1;
	}
	IEnumerator chooseandattack(int id)
	{
		// fightgap is 2, so each round waits two seconds; the loop keeps going only while engaged,
		// its id matches, opponents remain, the hero lives and play is on.
		yield return new WaitForSeconds (fightgap);


		if (engaging && id==engagingid && States.opponentcount > 0 && !dead && States.playing) {
			//if the hero is not attacking, we can start a new attack
			//otherwise we need to wait for him to finish his fight
			if (!States.attacking && !States.heavy) {

				// If the hero is attacking, the round is skipped but engage(id) below still
				// schedules the next one; a dead opponent also just skips the round.
				States.attackerindex = Random.Range (0, opponents.childCount);
				villan = opponents.GetChild (States.attackerindex);
				if (!villan.GetComponent<villan>().dead) {
					enemydirestion.LookAt (opponents.GetChild (States.attackerindex));
					villan.LookAt (this.transform);
					villan.GetComponent<Animation> () ["attack"].speed = 0.7f;
					villan.GetComponent<Animation> ().Play ("attack");
					villan.GetComponent<Animation> ().PlayQueued ("ready");
					//first one
					//tutorials should popup at first time the enemy attacks
					if(tutorial==1)
					{
						
						// The stored pref is read again, so both the field and the pref must be 1
						// for tutorial1 to show.
						tutorial = PlayerPrefs.GetInt ("fighttutorial", 0);
						print ("tutorial =" + tutorial);
						if (tutorial == 1) {
							showtutorial ();
							if(tutorial1!=null)
							{
								tutorial1.SetActive (true);
							}

						}


					}
				}
				else
				{
					print ("dead men dont fight");
				}
			}
			engage (id);
		}
	}
	// Update is called once per frame
	void Update ()
	{
		//BACK
		if (Input.GetKeyDown (KeyCode.Escape) && States.playing) {
			print ("back");
			if (paused) {
				unpausestuff ();
			} else {
				pausestuff ();
			}


		}

		// stopin2 sets switching before its first yield, so this fallback starts only one stop
		// sequence at a time.
		if (background  ==1&& musicplaying && States.opponentcount <1 && !switching) 
		{
			stopfightmusic ();

		}


		if (resettingcam) {
			//do axis camera rotating
			if (Mathf.Abs (camaxis.localEulerAngles.y) > 10f) {
				
				if (camaxis.localEulerAngles.y < 180) {
					camaxis.Rotate (Vector3.down, 45f * Time.deltaTime * 10, Space.Self);
				} else if (camaxis.localEulerAngles.y >= 180) {
					camaxis.Rotate (Vector3.up, 45f * Time.deltaTime * 10, Space.Self);
				}
			} else {
				camaxis.localRotation = Quaternion.Euler (camaxis.eulerAngles.x, 0f, camaxis.eulerAngles.z); 
				//now the cam is back,we go back to normal control
				resettingcam = false;

			
			}
		}
	}

	void resetcam()
	{
		resettingcam = true;
		camatorigin = true;
	}
	/// <summary>
	/// Faces the viewpoint and zeroes the camera axis; camatorigin stops this repeating every
	/// joystick frame until the stick is released.
	/// </summary>
	void resettransform()
	{
		transform.LookAt (viewpoint);
		camaxis.localRotation = Quaternion.identity;
		camatorigin = true;
	
	}

	/// <summary>
	/// OnDestroy removes the handlers again; removing a handler that is not attached does nothing
	/// for C# events.
	/// </summary>
	void OnEnable ()
	{

		//subscribe event
		EasyJoystick.On_JoystickMove += On_JoystickMove;
		EasyJoystick.On_JoystickMoveEnd += On_JoystickMoveEnd;

	}

	void OnDisable ()
	{
		//unsubscribe event
		EasyJoystick.On_JoystickMove -= On_JoystickMove;
		EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd;

	
	}

	void OnDestroy ()
	{
		//ensure unhook
		EasyJoystick.On_JoystickMove -= On_JoystickMove;
		EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd;

	

	}

	//####### Callbacks #######//

	void On_JoystickMoveEnd (MovingJoystick move)
	{
		if (move.joystickName == "Move_Turn_Joystick") {
			camatorigin = false;
		}
	}

	void On_JoystickMove (MovingJoystick move)
	{
		if (move.joystickName == "Move_Turn_Joystick") {


			#region move gesture

			// Magnitudes in (0, 0.5) only set walk; 0.5 and above also reset the hero's local
			// rotation; exactly 0 changes nothing.
			if (Mathf.Abs (move.joystickAxis.y) > 0f && Mathf.Abs (move.joystickAxis.y) < 0.5) {
				hero.SetFloat ("walk", move.joystickAxis.y);

				if (!camatorigin) {
					resettransform ();
				}

			} else if (Mathf.Abs (move.joystickAxis.y) >= 0.5) {
				hero.SetFloat ("walk", move.joystickAxis.y);
				herotransform.localRotation = Quaternion.identity;

				if (!camatorigin) {
					resettransform ();
				}

			} 
			#endregion

		} else if (move.joystickName == "cameraController") {
		
			camatorigin = false;

		
		
		}



	}

	void relax()
	{
		if (States.opponentcount < 1) {
			engaging = false;
			hero.SetFloat ("hand", -1);
		}
	}

	void hit()
	{
		hero.SetBool ("hit", true);
		camanimation.Play ("jerk");
		bloodyanimation.Play ("blinkshort");
	}

	void block()
	{
		hero.SetBool ("block1", true);
		camanimation.Play ("camblock");
		blockscreenanimation.Play ("blinkshort");
		StartCoroutine (counterattacknow ());

	}
	IEnumerator counterattacknow()
	{
		
		// Runs only while counterattack is closed; it enables the action button, and the heavy
		// button if armed, then after 0.2 seconds may show a tutorial.
		if(!States.counterattackable)
		{
			States.counterattackable = true;
			actionbutton.interactable = true;
			if (States.heavyweaponarmed) {
				heavybutton.interactable = true; 
			}
			yield return new WaitForSeconds (.2f);
			//show tutorial2use 1st time only
			if(tutorial==1 && !States.showingtutorial && !States.attacking)
			{
				print("tutorial 2");

				showtutorial ();
				States.showingtutorial = true;
				//attack
				if(firstattack)
				{
					firstattack = false;
					if(tutorial3!=null)
					{
						tutorial3.SetActive (true);
					}
				}
				else
				{
					firstattack = false;
					if(tutorial2!=null)
					{
						tutorial2.SetActive (true);
					}
				}
			
			}
			// tutorialoff runs here even when no tutorial was shown, which sets timeScale back to
			// 1 and walk to 0.
			yield return new WaitForSeconds(.7f);
				tutorialoff();


		}
	}

	void turn(Vector3 endangle)
	{
		herotransform.eulerAngles = endangle;
	}
	void updatelifebar()
	{
		// For example, 60/100 gives 0.6; the Image clamps a negative ratio to 0, and the text
		// shows 0.
		lifebar.fillAmount = life/lifebackup;
		if (life >= 0) {
			lifetext.text = "" + life;
		} else {
			lifetext.text = "0";
		}
	}

	public void resume()
	{
		unpausestuff ();
	}
	public void showtutorial()
	{
		// Time is slowed to 0.05 rather than stopped, so the 0.7 second wait in counterattacknow
		// takes about 14 real seconds.
		Time.timeScale = 0.05f;
		States.showingtutorial = true;
		jys.SetActive (false);
	
	}
	public void tutorialoff()
	{

		Time.timeScale = 1f;
		States.showingtutorial = false;
		if(tutorial1!=null){
		tutorial1.SetActive (false);
		}
		if(tutorial2!=null){
		tutorial2.SetActive (false);
		}
		if (States.playing) {
			jys.SetActive (true);
		}
		hero.SetFloat ("walk", 0);
	}

	void snipeme(Vector3 pos)
	{
		print ("snipeme");
		// The bullet prefab needs a child named "Camera", which stays the active view until
		// bulletoff runs on impact.
		sniperbullet = Instantiate (sniperbulletsample, pos, Quaternion.identity);

		bulletcam = sniperbullet.Find ("Camera").gameObject;
		sniperlaser.gameObject.SetActive (false);
		bulleton ();

	}
	void updatedamages()
	{
		//advanced
		if (PlayerPrefs.GetInt ("punch", 0) != 0) {
			// Punch and kick levels are doubled (level 3 gives 6), and level 0 gives 1; weapon
			// levels 0, 1 and 2 map to fixed values, and any other level leaves the old value.
			States.fistdamage = PlayerPrefs.GetInt ("punch", 0) * 2;
		} else {
			States.fistdamage = 1;
		}
			
		if (PlayerPrefs.GetInt ("kick", 0) != 0) {
			States.kickdamage =PlayerPrefs.GetInt ("kick", 0) * 2;
		} else {
			States.kickdamage = 1;
		}
		//wepaons need to be purchased first
		if (PlayerPrefs.GetInt ("forehead", 0) == 1) {
			States.foreheaddamage = 10;
		}
		else if (PlayerPrefs.GetInt ("forehead", 0) == 2) {
			States.foreheaddamage = 15;
		}else if (PlayerPrefs.GetInt ("forehead", 0) == 0) {
			States.foreheaddamage = 5;
		}

		if (PlayerPrefs.GetInt ("sleepdart", 0) == 1) {
			States.dartdamage = 25;
		}	else if (PlayerPrefs.GetInt ("sleepdart", 0) == 2) {
			States.dartdamage = 50;
		}else if (PlayerPrefs.GetInt ("sleepdart", 0) == 0) {
			States.dartdamage = 15;
		}

		if (PlayerPrefs.GetInt ("shockwave", 0) == 1) {
			States.wavedamage = 25;
		}	else if (PlayerPrefs.GetInt ("shockwave", 0) == 2) {
			States.wavedamage = 50;
		}else if (PlayerPrefs.GetInt ("shockwave", 0) == 0) {
			States.wavedamage = 15;
		}
	}

	void bulleton()
	{
		cam.gameObject.SetActive (false);
		bulletcam.SetActive (true);
	}
	void bulletoff()
	{
		cam.gameObject.SetActive (true);
		bulletcam.SetActive (false);

	}

	//how many units does it take to break their defences
	void blockdamagecalculator(int d)
	{
		blockunits = States.blockunits;

		// Two or fewer units block fully and play "blocked"; 3 halves d with integer division (8
		// gives 4); more than 3 lets full d through.
		if (blockunits <= 2) {
			blockdamage = 0;
			blocked.Play ("blocked");
		} else if (blockunits == 3) {
			blockdamage = d / 2;
		} else {
			blockdamage = d;
		}
	}
}
