/*
 * Handles a plus button like myplus1 but centred on screen, hiding it on disable unless preexit
 * ran first, and adds an exit method that quits the application.
 */
using UnityEngine;

public class myplus2 : MonoBehaviour
{
	bool exiting;
	public AN_PlusButton PlusButton;
	private string PlusUrl = "https://market.android.com/details?id=com.mirodor.superhero.game";

	void Start ()
	{
		PlusButton = new AN_PlusButton (PlusUrl, AN_PlusBtnSize.medium);
		PlusButton.SetGravity (TextAnchor.MiddleCenter);
		}

	public void preexit ()
	{
		print ("exit");
		exiting = true;
		
		}

	void OnDisable ()
		{	print ("exit");
				if (!exiting) {
				if (PlusButton != null) {
			
								PlusButton.Hide ();
			
								} else {
								print ("empty");
				
								}
				}
		}

	public void hideplus ()
	{
		// Any exception from Hide is caught and ignored, so hideplus does not throw from that
		// call.
		if (PlusButton != null) {
				try {
					PlusButton.Hide ();
				} catch {
			
			}
		}
	}

	void exit(){
				Debug.Log ("quit");
				Application.Quit ();
		}
}
