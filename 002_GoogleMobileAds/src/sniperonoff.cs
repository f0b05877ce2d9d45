/*
 * Hides the sniper laser while this trigger overlaps an object named sniperscreen and shows it
 * again once they separate.
 */
using UnityEngine;

public class sniperonoff : MonoBehaviour {
	Collider c;
	public GameObject sniperlaser;
	void Start(){
		c=gameObject.GetComponent<Collider>();
	}
	void OnTriggerEnter(Collider o)
	{
		print ("sniperscreen");
		if (o.name == "sniperscreen")
		{
			
			sniperlaser.SetActive(false);
		}

	}
	void OnTriggerExit(Collider o)
	{
		print ("sniperscreen");
		if (o.name == "sniperscreen")
		{
			
			sniperlaser.SetActive(true);
		}
		
	}
}
