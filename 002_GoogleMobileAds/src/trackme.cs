/*
 * Moves a UI pointer sideways to show where this object lies: a helper at the axis is turned to
 * face it each frame during play, and its yaw becomes the pointer's horizontal offset until the
 * player reaches the trigger and the pointer is destroyed.
 */
using UnityEngine;

public class trackme : MonoBehaviour {
public RectTransform pointer;
public Transform axis;
public bool tracking;
GameObject tracker;
int value;
	void Start(){
			if (pointer != null) {
				pointer.gameObject.SetActive (true);
				tracking=true;
				tracker=new GameObject();
				tracker.transform.parent=axis;
				tracker.transform.localPosition=Vector3.zero;
				tracker.transform.LookAt(transform);

			}
		}

	void OnTriggerEnter(Collider o){ if (o.name == "Player" && tracking==true){
						tracking=false;
						if(pointer!=null) Destroy (pointer.gameObject);
				}

		}
void Update(){
			if (States.playing && tracking) {
					tracker.transform.LookAt (transform);
					value = (int)tracker.transform.localEulerAngles.y;
					// Maps yaw from 0..359 to -180..180, so 270 becomes -90 and targets on the
					// left give negative offsets.
					if (value > 180) {
							value = value - 360;
					}
					pointer.anchoredPosition = new Vector3 (value, 0, 0);
			}
	}
}
