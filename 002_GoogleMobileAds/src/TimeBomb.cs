/*
 * A countdown that runs only while States.playing is set. It shows minutes and seconds, and when
 * it reaches zero it turns on the blast object and plays the camera's "jerk" clip. A trigger
 * contact from an object named "Player" stops the countdown, destroys the bomb objects and shows
 * "DEFUSED". When a pointer is assigned, a tracker under the axis turns toward the bomb each
 * frame; its yaw moves the pointer sideways and a label shows the distance. The counting flag
 * gates both paths, so once defusal or explosion clears it, neither runs again.
 */
using UnityEngine;

public class TimeBomb : MonoBehaviour {
	public float timeLeft;
    public int timeleftint;
    public UnityEngine.UI.Text timer;
	bool counting;
    public GameObject blast;
    public GameObject killmeaswell;
    public GameObject timebomb;
    public Animation camanim;

    public RectTransform pointer;
    UnityEngine.UI.Text distanceui;
    int distance;
    public Transform axis;
    public bool tracking;
    GameObject tracker;
    int value;
	// Use this for initialization
	void Start () {
		counting = true;
        distance=0;
        if(pointer !=null){
            // Find returns null if there is no child named "distance", and GetComponent on that
            // null throws here.
            distanceui = pointer.Find("distance").GetComponent<UnityEngine.UI.Text>();
            pointer.gameObject.SetActive(true);
            tracking=true;
            // The tracker sits at the axis origin, so its local yaw is the bearing to the bomb
            // relative to the axis's own facing.
            tracker = new GameObject();
            tracker.transform.parent = axis;
            tracker.transform.localPosition = Vector3.zero;
            tracker.transform.LookAt(transform);

        }
	}

    void explode()
    {
        blast.SetActive(true);
        camanim.Play("jerk");
    }
	
    void OnTriggerEnter(Collider o)
    {
		// The counting check means a contact after the explosion, or a second contact after
		// defusal, does nothing.
		if(counting&&o.name == "Player")
        {
            if(killmeaswell != null){
                Destroy(killmeaswell);
            }
            Destroy(timebomb);
			counting = false;
            timer.text = "DEFUSED";
            if(tracking&&pointer!=null){
                Destroy(pointer.gameObject);
            }
		}
    }


	// Update is called once per frame
	void Update () {
		if(counting){
            if(States.playing){
                timeLeft -= Time.deltaTime;
                timeleftint=(int)timeLeft;
                // Integer division happens before Mathf.Floor: 125.7 seconds truncates to 125,
                // giving 125/60 = 2 and 125 % 60 = 5, shown as "2:05".
                timer.text = string.Format("{0:0}:{1:00}", Mathf.Floor(timeleftint/60),timeleftint % 60);
                // Fires as soon as the time runs out.
                if(timeLeft <= 0)
                {
                    timer.text = "0.0 S";
                    print("Gameover");
                    counting = false;
                    explode();
                }
                if(tracking)
                {
                    tracker.transform.LookAt(transform);
                    // Euler y is 0 to 360, and folding it gives -180 to 180: 350 becomes -10,
                    // putting the pointer 10 units left of centre, while 90 stays 90, to the
                    // right.
                    value = (int)tracker.transform.localEulerAngles.y;
                    if(value>180)
                    {
                        value = value -360;
                    }
                    pointer.anchoredPosition = new Vector3(value,0,0);
                    // The distance is measured from the axis, not the tracker, and is truncated to
                    // whole units.
                    distance = (int)Vector3.Distance(transform.position,axis.position);
                    distanceui.text = distance +"";
                }
            }
		}

    }
}
