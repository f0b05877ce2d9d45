/*
 * Halves game speed, then after 6.5 scaled seconds (13 real seconds at that speed) activates the
 * next stage and deactivates itself.
 */
using UnityEngine;
using System.Collections;

public class scene3 : MonoBehaviour {
	public GameObject next;
	void Start(){
		Time.timeScale = 0.5f;
		StartCoroutine (activatenext ());
		Screen.sleepTimeout= SleepTimeout.NeverSleep;
		
	}
	IEnumerator activatenext()
	{
		yield return new WaitForSeconds (6.5f);

		next.active=true;
		gameObject.active=false;
		
	}
	void Update(){

}
}
