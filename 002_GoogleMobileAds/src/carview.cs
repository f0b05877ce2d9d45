/*
 * A sensor on a car that turns on its brake object when the player, another car's brake or a
 * turner enters. It also records whether the player is inside. playerin clears only when the
 * player leaves, and the brake is never switched off here.
 */
using UnityEngine;
using System.Collections;

public class carview : MonoBehaviour
{
	public GameObject brake;
	
    public bool playerin;public bool running;
	// Use this for initialization
	void Start ()
	{
	}
	void OnTriggerEnter(Collider o)
	{
		// Instance IDs are compared so the car's own brake zone doesn't trigger it.
		if(o.name=="Player" || (o.name == "brake" && o.gameObject.GetInstanceID() != brake.GetInstanceID()) || o.name == "turner(Clone)")
		{
			print(transform.parent.GetInstanceID()+"  "+o.GetInstanceID());
			brake.active=true;
			playerin=true;
		}
	}
	void OnTriggerExit(Collider o)
	{
		if(o.name=="Player"){
            playerin=false;
		}
	}
	IEnumerator startin2()
	{
		yield return new WaitForSeconds(5);
		running=true;
	}
}
