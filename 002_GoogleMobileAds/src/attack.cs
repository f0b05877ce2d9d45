/*
 * Handles the player's combat buttons: light and heavy attacks, blocking, weapon cycling, darts
 * and shockwaves. It also handles buying ammo with xp, the tutorial and explanation panels, and
 * scene changes. State is shared through static States fields and through PlayerPrefs keys for
 * darts, waves, xp and upgrade levels. Each attack sets States.attacking, and a resetaction
 * coroutine clears it two seconds later. A heavy attack also disarms the heavy weapon and starts a
 * countdown in Update that rearms it at zero. Dart and wave counts are re-read from PlayerPrefs on
 * each use, so the stored values decide availability.
 */
using UnityEngine;
using System.Collections;

public class attack : MonoBehaviour {
    public myinapp inapp;
    public Transform opponents;
    public Transform hero;
    public Transform player;
    public Animator heroanim;
    public Transform camaxis;
    public Transform camaxisinner;
    static public int index;
    static public int currentattackid;
    public Transform[] weapons;
    public Transform[] weaponimages;
    
    public int actioncount;
    public int weapontype;
	public int weaponcount;
    public int remainingdart;
    public int remainingwave;
    
    public UnityEngine.UI.Button dartA;
    public UnityEngine.UI.Button actionA;
    public UnityEngine.UI.Button actionHeavy;
    public UnityEngine.UI.Button wave0button;
    
    public GameObject Joystick;
    public GameObject JoystickAim;
    public Transform laser;
    public Transform dartsample;
    public Transform dart;
    public Transform wavesample;
    public Transform wave;

    public Animation borderanim;
    public Animation explanation;
    public bool explaining;

    public UnityEngine.UI.Text darttext;
    public UnityEngine.UI.Text wavetext;
    static public int deadpoint;

    public GameObject Joysticks;
    public GameObject getwindow;
    public GameObject getdarts;
    public GameObject getwaves;

    bool blocking;
    bool blockbuttonpressed;
    bool tutorial;
    float timetutorial;
    public GameObject tutorial1;
    public GameObject tutorial2;
    public GameObject tutorial3;
    int xp;
    int costwave;
    int costdart;
    public UnityEngine.UI.Text xptext;
    float timeLeft;
    int timeleftint;
    int prevtimeleftint;
    /// <summary>
    /// Length in seconds of the heavy-weapon refill countdown; Start sets it to 30.
    /// </summary>
    int timebackup;
	public UnityEngine.UI.Text timer;
	bool counting;

	float blocktime;
	int blocktimeint;
	int prevblocktimeint;

	void Start () {
        costdart = 50;
        costwave = 100;
		// weapons and weaponimages are indexed by the same weapontype, so both arrays need at
		// least this many entries.
		weaponcount = weapons.Length;
        refreshdartwave();
        refreshxp();
        updatedamages();
        deadpoint = -1;
        timetutorial = 0;
        timebackup = 30;
        timeLeft = timebackup;
		States.heavyweaponarmed = true;
        // Requires hero to sit three levels below the player root, with a "CameraAxis" child
        // holding "camyAxis"; alignplayertocam uses both.
        player = hero.parent.parent.parent;
        camaxis = player.Find("CameraAxis");
        camaxisinner = camaxis.Find("camyAxis");
        if(actionA){
            actionA.interactable = true;
        }
        if(actionHeavy){
            actionHeavy.interactable = true;
        }
        // If no "myinapp" object exists, GetComponent on null throws and is swallowed, so inapp
        // stays null and the buy methods skip the coin-purchase prompt.
        try{
        inapp=GameObject.Find("myinapp").GetComponent<myinapp>();
        }catch{}
	}
    void Update () {
        if(tutorial){
            timetutorial+=Time.deltaTime;
            // tutorial is set by blockdown: once the block has been held for more than 0.03 s
            // while a tutorial shows, the tutorial is dismissed.
            if(timetutorial>0.03f && States.showingtutorial){
                tutorialoff();
                tutorial=false;
                print("tutorial off");
            }
        }
        if(counting){
            if(States.playing){
                timeLeft -= Time.deltaTime;
                timeleftint=(int)timeLeft;
                // The text only changes when the whole-second value changes: going from 29.98 to
                // 29.5 both truncate to 29, so there is one update.
                if(timeleftint!=prevtimeleftint)
                {
                    timer.text = timeleftint+"";
                    // At zero, the heavy weapon is rearmed and its button re-enabled; counting
                    // stays off until startrefill runs again.
                    if(timeleftint <= 0 )
                    {
                        counting = false;
                        timer.text = "";
                        States.heavyweaponarmed = true;
                        actionHeavy.interactable=true;
                    }
                    prevtimeleftint=timeleftint;
                }
            }
        }
		if (blocking && States.playing) {
			blocktime+=Time.deltaTime;
			// One block unit is counted per half second held: at blocktime 1.2, blocktimeint is 2,
			// so two units have been added since blockdown reset the count.
			blocktimeint=(int)(blocktime/0.5f);
			if(blocktimeint!=prevblocktimeint){
				States.blockunits++;
				prevblocktimeint=blocktimeint;
			}

		}

    }
    
    public void blockdown(){
        blocking = true;
        States.blocking = true;
		blocktime = 0;
		// The unit count starts fresh for each press.
		States.blockunits = 0;
		prevblocktimeint=0;
        timetutorial=0;
        tutorial=true;
        blockbuttonpressed = true;
    }
    
    public void blockup(){
        blockbuttonpressed = false;
		// Units reset at once, but States.blocking stays true for up to 0.6 s through blockdone.
		blocktime = 0;
		States.blockunits = 0;
		prevblocktimeint=0;
        blockoff();
        tutorial = false;
        timetutorial = 0;
    }
    
    private void blockoff(){
        StartCoroutine(blockdone());
    }
    
    IEnumerator blockdone(){
        yield return new WaitForSeconds(0.6f);
        // If block was pressed again within the 0.6 s, this earlier release does not end the new
        // block.
        if(!blockbuttonpressed)
        {
            States.blocking = false;
            blocking = false;
        }
        
    }
    
    /// <summary>
    /// Turns stored upgrade levels into damage: punch level 0 gives the floor of 1 and level 3
    /// gives 6; forehead level 2 gives 15; sleepdart level 1 gives 30.
    /// </summary>
    private void updatedamages(){
        States.attackerindex = 0;
        States.fistdamage = PlayerPrefs.GetInt("punch",0) * 2 ;
		States.kickdamage = PlayerPrefs.GetInt("kick",0) * 2;
        if(States.fistdamage==0){
            States.fistdamage=1;
        }
        if(States.kickdamage==0){
            States.kickdamage=1;
        }
        States.foreheaddamage = (PlayerPrefs.GetInt("forehead",0)+1)*5;
        States.dartdamage=(PlayerPrefs.GetInt("sleepdart",0)+1)*15;
        States.wavedamage=(PlayerPrefs.GetInt("shockwave",0)+1)*15;
    }
    
    public void actiondown(){
        // Ignored when there are no opponents or an attack is already running.
        if(opponents.childCount>0 && (!States.attacking))
        {
            States.attacking=true;
            currentattackid = Random.Range(0,100);
            // The int Random.Range excludes its upper bound, so this is always a valid child
            // index.
            index = Random.Range (0, opponents.childCount);
            hero.LookAt(opponents.GetChild(index));
            startcounter();
        }
    }
	
    public void actionup(){
		// This starts another two-second reset alongside the one started by startcounter.
		StartCoroutine(resetaction(currentattackid));
	}

    public void heavydown(){
        // A heavy attack also needs the weapon armed; startrefill disarms it until the countdown
        // ends.
        if(opponents.childCount>0 && (!States.attacking) && States.heavyweaponarmed){
            States.attacking=true;
            currentattackid = Random.Range(0,100);
            index = Random.Range (0, opponents.childCount);
            hero.LookAt(opponents.GetChild(index));
            startheavy();
            startrefill();
			StartCoroutine(resetaction(currentattackid));
        }
		else if(!States.counterattackable)
		{
			print("<<<<<<<    not counterable     >>>>>>>");
		}
        else if (opponents.childCount <States.attackerindex )
		{
			print("<<<<<   attacker not found    >>>>>");
		}
	}
	
	/// <summary>
	/// After one second the animator's action returns to 0; one second later attacking clears and
	/// the light button is enabled again.
	/// </summary>
	IEnumerator resetaction(int id){
		yield return new WaitForSeconds(1);
		heroanim.SetInteger("action",0);
		yield return new WaitForSeconds(1);
		States.attacking = false;
        if(actionA){
            actionA.interactable = true;
        }
	}
	
	public void startcounter(){
        deadpoint = -1;
        // Light attacks pick action values 2 to 11 and heavy attacks pick 12 or 13, so the two
        // ranges don't overlap.
        actioncount = Random.Range(2, 12); 
        heroanim.SetInteger("action", 0);
        heroanim.SetBool("block1",false);
		heroanim.SetInteger("action", actioncount);
        // Stays disabled until resetaction re-enables it.
        actionA.interactable = false;
		StartCoroutine(resetaction(currentattackid));
        if(States.showingtutorial){
            tutorialoff();
        }
	}
	
	public void startheavy(){
        deadpoint = -1;
        actioncount = Random.Range(12, 14);
        States.heavy=false;
        heroanim.SetInteger("action", actioncount);
        actionHeavy.interactable = false;
		StartCoroutine(resetaction(currentattackid));
        if(States.showingtutorial){
            tutorialoff();
        }
	}
	
	public void startrefill(){
        States.heavyweaponarmed = false;
        // The countdown restarts at the full 30 seconds, and Update rearms at zero.
        timeLeft = timebackup;
        counting=true;
	}

	public void weaponleft(){
        dartBup();
        weapons[weapontype].gameObject.SetActive(false);
        weaponimages[weapontype].gameObject.SetActive(false);
		// The index wraps: with three weapons, moving left from 0 goes to 2, and moving right from
		// 2 goes to 0.
		if (weapontype==0) {
			weapontype=weaponcount-1;
		}
		else{
			weapontype--;
		}
        setweaponimage();
        borderanim.Play("glareleft");
	}
	
	public void weaponright(){
        // Leaving aim mode first restores the movement joystick before the weapon changes.
        dartBup();
        weapons[weapontype].gameObject.SetActive(false);
        weaponimages[weapontype].gameObject.SetActive(false);
        if (weapontype==weaponcount-1) {
			weapontype=0;
		}
		else{
			weapontype++;
		}
        setweaponimage();
        borderanim.Play("glareright");
    }

    public void setweaponimage(){
        weapons[weapontype].gameObject.SetActive(true);
        weaponimages[weapontype].gameObject.SetActive(true);
    }

    public void dartBdown(){
        // The count is read from storage; with none left, the game pauses and shows the dart
        // purchase window.
        remainingdart = PlayerPrefs.GetInt ("darts", 0);
        if(remainingdart>0){
            States.darting=true;
            dartA.interactable = true;
            heroanim.SetFloat("hand",0);
            heroanim.SetInteger("dart",1);
            Joystick.SetActive(false);
            JoystickAim.SetActive(true);
            alignplayertocam();
        }
        else{
            dartisempty();
        }
    }

    void alignplayertocam(){
        // The player takes the camera's yaw, and the camera axis is zeroed so the view stays the
        // same while aiming; the inner axis is tilted 5 degrees.
        player.rotation = Quaternion.Euler(0,camaxis.eulerAngles.y,0);
        camaxis.localEulerAngles = Vector3.zero;
        camaxisinner.localEulerAngles = new Vector3(5,0,0);
    }

    public void dartBup(){
        States.darting=false;
        dartA.interactable = false;
        heroanim.SetInteger("dart",0);
        Joystick.SetActive(true);
        JoystickAim.SetActive(false);
    }

    public void firedart(){
        remainingdart = PlayerPrefs.GetInt ("darts", 0);
        if(remainingdart>0){
            // The dart spawns at the laser's pose, and the decremented count is saved at once.
            dart = GameObject.Instantiate(dartsample, laser.position, laser.rotation) as Transform;
            remainingdart--;
            PlayerPrefs.SetInt ("darts", remainingdart);
            refreshdartwave();
        }
        else{
            dartisempty();
        }
    }

    public void dartdown(){
        if(States.darting){
            firedart();
        }
    }
    public void dartup(){
        if(States.darting){
            heroanim.SetInteger("dart",1);
        }
    }

    public void wave0(){
        remainingwave = PlayerPrefs.GetInt ("waves", 0);
        // The else branch also runs when a wave is already active, so a call during the cooldown
        // opens the wave purchase window.
        if(!States.wave&&remainingwave>0)
        {
            wave0button.interactable = false;
            heroanim.SetFloat("hand",0);
            heroanim.SetInteger("wave",1);
            createwave();
            States.wave = true;
            StartCoroutine(resetwave());
        }
        else{
            waveisempty();
        }
    }

    /// <summary>
    /// The animation flag clears after 1 s and the button returns after 3 s in all.
    /// </summary>
    IEnumerator resetwave(){
        yield return new WaitForSeconds(1);
        heroanim.SetInteger("wave",0);
        yield return new WaitForSeconds(2);
        States.wave=false;
        wave0button.interactable = true;
    }

    void createwave(){
        StartCoroutine(makewave());
    }

    /// <summary>
    /// The wave spawns 0.5 s after the press at the hero's position, lives for 1 s, and only then
    /// is the saved count decremented.
    /// </summary>
    IEnumerator makewave(){
        yield return new WaitForSeconds(0.5f);
        wave = GameObject.Instantiate(wavesample, hero.position, Quaternion.identity) as Transform;
        Destroy(wave.gameObject,1);
        remainingwave--;
        PlayerPrefs.SetInt ("waves", remainingwave);
        refreshdartwave();
    }

    public void fistexpl(){
        // The three explanation methods share one explaining flag, so pressing any of them while a
        // panel shows hides it instead of switching panels.
        if(!explaining){
            explaining=true;
            explanation.Play("tut1");
            SA.Common.Pattern.Singleton<AndroidGoogleAnalytics>.instance.SendEvent("CGame","weapon_expanation"+States.ltl,"martialarts");
        }
        else{
            explaining=false;
            explanation.Play("tutoff");
        }
    }
    public void dartexpl(){
        if(!explaining){
            explaining=true;
            explanation.Play("tut2");
            SA.Common.Pattern.Singleton<AndroidGoogleAnalytics>.instance.SendEvent("CGame","weapon_expanation"+States.ltl,"darts");
        }
        else{
            explaining=false;
            explanation.Play("tutoff");
        }
    }

    public void waveexpl(){
        if(!explaining){
            explaining=true;
            explanation.Play("tut3");
            SA.Common.Pattern.Singleton<AndroidGoogleAnalytics>.instance.SendEvent("CGame","weapon_expanation"+States.ltl,"wave");
        }
        else{
            explaining=false;
            explanation.Play("tutoff");
        }
    }

    public void exploff(){
        explaining=false;
        explanation.Play("tutoff");
    }

    /// <summary>
    /// Time.timeScale is global and survives scene loads, so it is reset from the 0.01 pause value
    /// before loading.
    /// </summary>
    public void restart(){
        Time.timeScale = 1;
        Application.LoadLevel("loading");
        
    }

    public void NextLevel(){
        States.trys = 0;
        Time.timeScale = 1;
        // The level counter advances and the try count resets before going through the "loading"
        // scene.
        States.ltl++;
        Application.LoadLevel("loading");
    }

    public void GoHome(){
        Time.timeScale = 1;
        States.ltl=0;
        States.trys = 0;
        Application.LoadLevel("loading");
    }

    public void rate(){
        Time.timeScale=1;
        // Stores the rated flag and logs an analytics event before opening the store page.
        PlayerPrefs.SetInt("rated",1);
        SA.Common.Pattern.Singleton<AndroidGoogleAnalytics>.instance.SendEvent("CRate","Ratelevel"+States.ltl,"rating");
        Application.OpenURL ("market://details?id=com.examplestudio.superhero.game");
        Debug.Log("rateyes");
    }
    void refreshdartwave(){
        darttext.text = PlayerPrefs.GetInt ("darts", 0)+"";
        wavetext.text = PlayerPrefs.GetInt ("waves", 0)+"";
    }

    public void tutorialoff(){
        Time.timeScale=1;
        States.showingtutorial=false;
        if(tutorial3!=null){
            tutorial3.SetActive(false);
        }
        if(tutorial2!=null){
            tutorial2.SetActive(false);
        }
        if(tutorial1!=null){
            tutorial1.SetActive(false);
        }
        // Also hides the joysticks and stops the walk animation.
        Joysticks.SetActive(false);
        heroanim.SetFloat("walk",0);
    }
    public void buydart(){
        xp = PlayerPrefs.GetInt("xp",0);
        // The cost is checked against stored xp: with 120 xp a dart costs 50, leaving 70; with
        // less, the coin purchase is offered when inapp exists.
        if(costdart<=xp){
            bill(costdart);
            PlayerPrefs.SetInt ("darts", PlayerPrefs.GetInt ("darts", 0)+1);
            refreshdartwave();
        }
        else{ 
            if(inapp!=null)
                inapp.buycoins();
        }
    }
    public void buywave(){
        print("wave");
        xp = PlayerPrefs.GetInt("xp",0);
        if(costwave<=xp){
            bill(costwave);
            PlayerPrefs.SetInt ("waves", PlayerPrefs.GetInt ("waves", 0)+1);
            refreshdartwave();
        }
        else{ 
            if(inapp!=null)
                inapp.buycoins();
        }
    }
    void refreshxp(){
        xp = PlayerPrefs.GetInt("xp",0);
        xptext.text = xp+"";
    }
    /// <summary>
    /// Subtracts from the xp field, so the caller must have just loaded it from PlayerPrefs and
    /// checked it covers the cost.
    /// </summary>
    void bill(int n){
        xp=xp-n;
        print("remaining="+xp);
        PlayerPrefs.SetInt("xp",xp);
        refreshxp();
    }
    public void dartisempty(){
        // The near-zero timescale and a cleared playing flag pause both physics and the
        // countdowns; resumefromgetwindow restores both and hides every purchase panel.
        Time.timeScale=0.01f;
        getwindow.SetActive(true);
        getdarts.SetActive(true);
        Joysticks.SetActive(false);
        States.playing=false;
    }
    public void waveisempty(){
        Time.timeScale=0.01f;
        getwindow.SetActive(true);
        getwaves.SetActive(true);
        Joysticks.SetActive(false);
        States.playing=false;
    }
    public void resumefromgetwindow(){
        Time.timeScale=1;
        getwindow.SetActive(false);
        getdarts.SetActive(false);
        getwaves.SetActive(false);
        Joysticks.SetActive(true);
        States.playing=true;
    }
    public void armoury(){
        Time.timeScale = 1;
        // States.ltl is set to -2 before loading.
        States.ltl=-2;
        Application.LoadLevel("loading");
    }
    public void feedback(){
        print("mail");
        // Logs an analytics event, then opens the mail client.
        SA.Common.Pattern.Singleton<AndroidGoogleAnalytics>.instance.SendEvent("CFeedback","feedback","gameover");
        Application.OpenURL("mailto:feedback@examplestudio.example?subject=Feedback on Superhero Completed");
    }
}
