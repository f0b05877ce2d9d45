/*
 * Timed intro cutscene: hides the previous stage, slows time, reveals the villains in two steps,
 * then activates the next stage and turns off itself and the intro camera.
 */
using UnityEngine;
using System.Collections;

		public class scene2 : MonoBehaviour
		{
		public GameObject Villain1;
		public	GameObject Villain2,Villain3,previous, next,IntroCamera;
		float t1=2.2f,t2=1,tprev=4;

		void Start()
		{
				StartCoroutine (activatevillans());
				Screen.sleepTimeout = SleepTimeout.NeverSleep;
		}
		IEnumerator activatevillans()
		{
				yield return new WaitForSeconds (tprev);
				previous.active = false;
				// WaitForSeconds counts scaled time, so at 0.5 the later waits of 2.2, 1 and 1.2
				// seconds last 4.4, 2 and 2.4 real seconds.
				Time.timeScale = 0.5f;
				yield return new WaitForSeconds (t1);
				Villain1.active=true;Villain2.active=true;
				yield return new WaitForSeconds (t2);
				Villain3.active=true;
				yield return new WaitForSeconds (1.2f);
				next.active=true;
				gameObject.active=false;
				IntroCamera.active=false;
		}
		}
