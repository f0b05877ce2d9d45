/*
 * An AI car that follows a path of numbered waypoints and also handles junctions and brakes. The
 * first numbered trigger starts it and aims it at the next waypoint; later numbered triggers only
 * align its z with the waypoint. Junction triggers either turn the car or send it straight, and it
 * resumes after 3 seconds either way. To turn, it is parented to a spawned turner whose animation
 * clip, named by the turn number, carries it. Brake triggers slow it while it is inside and
 * restore full speed on exit.
 */
using UnityEngine;
using System.Collections;

public class carai : MonoBehaviour {
	
	Transform path;
	Transform nextpos;
	public Transform turner;
	public Transform myturner;
	Vector3 pos;
	int currentpos;
	int turncourse;
	int endpos;
	float speed;
	bool run;
	// Use this for initialization
	void Start () {
		speed = 12;
	}
	void OnTriggerEnter(Collider o){
		
		if(o.name == "car(Clone)"){
			// Another car removes this one only before it has started running.
			if(!run)
				Destroy(gameObject);
		}
		else if(int.TryParse(o.name,out currentpos)){
			if(!run){
				run=true;
				path=o.transform.parent;
				move();
			}
			else{
				// Later waypoints only set z, keeping the car on line without turning it.
				transform.position = new Vector3(transform.position.x,transform.position.y,o.transform.position.z);
			}
		}
        else if(o.name == "s100" || o.name =="s010" || o.name =="s001" || o.name =="s110" || o.name =="s101" || o.name =="s011" || o.name =="s111")
        {
            pos = o.transform.position;
            if(o.name=="s111"){
                // Random.Range(1,4) gives 1, 2 or 3, and 1 means straight. s110 gives 1 or 2, s101
                // gives 2 or 3 and never goes straight, and s011 picks 1 or 3 evenly. s100 always
                // gives 2 and s001 always gives 3. s010 has no branch, so the car passes through.
                turncourse = Random.Range(1,4);
                if(turncourse!=1){
                    stopanddecide(turncourse);
                }
                else{
                    
                    gostraight();
                }
            }
            else if(o.name=="s100"){
                stopanddecide(2);
            }
            else if(o.name=="s001"){
                stopanddecide(3);
            }
            else if(o.name=="s110"){
                turncourse = Random.Range(1,3);
                if(turncourse!=1){
                    stopanddecide(turncourse);
                }
                else{
                    
                    gostraight();
                }
            }
            else if(o.name =="s101"){
                turncourse = Random.Range(2,4);
                    stopanddecide(turncourse);
            }
            else if(o.name =="s011"){
                if(Random.Range(0,100)<50)
                {
                    turncourse = 1;
                }
                else
                {
                    turncourse = 3;
                }
                if(turncourse!=1){
                    stopanddecide(turncourse);
                }
                else{
                    
                    gostraight();
                }
                
            }
        }
	}
	
	void OnTriggerStay(Collider o){
		if(o.name =="brake" && speed>0){
			// Speed drops 0.5 per physics step inside a brake zone, so from 12 it stops after 24
			// steps. A running turn animation is halted so the car stays put mid-turn.
			speed-=0.5f;
			if(transform.parent !=null && transform.parent.name.Equals("turner(Clone)")){
					transform.parent.GetComponent<Animation>().Stop();
				print("turner stop");
			}
		}
	}
	
	void OnTriggerExit(Collider o){
		if(o.name =="brake"){
			Debug.Log("starting");
			// Leaving the zone restores the full speed of 12.
			speed=12;
		}
	}
 
	// Update is called once per frame
	void Update () {
		if(run){
			transform.Translate(Vector3.forward * Time.deltaTime*speed);
		}
	}
 
	void move(){
		
		if(path.Find(""+(currentpos+1))!=null){
			nextpos=path.Find(""+(currentpos+1));
		}
		else
		{
			Debug.Log("TO ZERO");
			nextpos=path.Find("0");
		}
		transform.LookAt(nextpos);
 
	}

    void stopanddecide(int anim){
        run = false;
        myturner = Instantiate(turner,transform.position,transform.rotation) as Transform;
        myturner.gameObject.active=true;
        
        transform.parent = myturner;
        // The collider is off during the turn so no trigger fires mid-manoeuvre; resumein3 turns
        // it back on.
        gameObject.GetComponent<Collider>().enabled=false;
        myturner.GetComponent<Animation>().Play(anim+"");
        StartCoroutine(resumein3());
    }
    void gostraight(){
        gameObject.GetComponent<Collider>().enabled=false;
        StartCoroutine(resumein3());
    }


    IEnumerator resumein3()
    {
        yield return new WaitForSeconds(3);
        // The car is unparented where the turn left it, and the turner is destroyed before running
        // resumes.
        transform.parent=null;
        if(myturner!=null)
        {
            Destroy(myturner.gameObject);
        }
        gameObject.GetComponent<Collider>().enabled=true;
        run = true;
    }
}
