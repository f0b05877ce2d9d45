/*
 * Drives a car forward at a fixed speed along sibling waypoints whose names are integers. The
 * first numbered trigger it enters sets that trigger's parent as the path. Each numbered trigger
 * after that turns the car toward the sibling named one higher, or toward "0" after the last one.
 */
using UnityEngine;

public class TrafficCar : MonoBehaviour {
    
	Transform path;
	Transform nextpos;
	int currentpos;
	int endpos;
	int speed;
	bool run;

	// Use this for initialization
	void Start () {
		speed = 8;
	}
	void OnTriggerEnter(Collider o){
        
		if(o.name == "car(Clone)"){
			Destroy(gameObject);
		}
		else if(int.TryParse(o.name,out currentpos)){
			if(!run){
				path=o.transform.parent;
				run=true;
				move();
			}
			else{
				move();
			}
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
			nextpos=path.Find("0");
		}
		transform.LookAt(nextpos);

	}
	
}
