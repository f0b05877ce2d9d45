/*
 * Hostage trigger: when the player touches it during play it lowers the shared hostage count and
 * frees the hostage; when the count drops below zero it wins the level, logging an analytics
 * event, stopping play, hiding the HUD, saving progress and opening the victory window three
 * seconds later.
 */
using UnityEngine;
using System.Collections;
using SA.Common.Pattern;

public class target1 : MonoBehaviour
{
		public Animation hostageanim;
		public Animator heroanim;
		public GameObject WindowPanel,  victory,HudPanel;
		public Animation camaxisanimation;
		void Start ()
		{
		}

		void OnTriggerEnter (Collider o)
		{
		if (o.name == "Player" & (States.playing))
				{
			States.hostagecount--;
			if (hostageanim != null) {
								hostageanim.CrossFade ("free", 2);
								if(heroanim != null)
										hostageanim.transform.LookAt(heroanim.transform);
								}

			// Winning needs the count to reach -1: from 0 the first freed hostage wins, from 1 the
			// second.
			if (States.hostagecount <= -1) {	
				won ();
															
								if (camaxisanimation != null) {camaxisanimation.Play ("camgosidewise");	}		

								if (heroanim != null) {
										if (hostageanim != null)
											hostageanim.transform.LookAt(heroanim.transform);	
										heroanim.SetFloat ("walk", 0);
								}
						}
						// Turning the collider off lets each hostage be counted only once.
						gameObject.GetComponent<Collider> ().enabled = false;
				}
		}

		void won ()
		{AndroidGoogleAnalytics.instance.SendEvent("CGame","level"+States.ltl,"victory"+States.trys);

				PlayerPrefs.SetInt ("fighttutorial", 0);

				States.attacking = false;
				States.playing = false;
				StartCoroutine (gowindow ());
				HudPanel.SetActive (false);
				updatepreference ();
		}

		void updatepreference ()
		{
				// unlockedlevel only rises; finishing a lower level leaves it unchanged.
				if (States.ltl > PlayerPrefs.GetInt ("unlockedlevel", 0)) {
						
						PlayerPrefs.SetInt ("unlockedlevel", States.ltl);
				
				}
		}

		IEnumerator gowindow ()
		{
				yield return new WaitForSeconds (3f);
				WindowPanel.SetActive (true);
				victory.SetActive (true);
		}
}
