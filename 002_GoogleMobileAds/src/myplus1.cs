/*
 * Creates a medium plus button anchored to the upper left at start, and hides it when this
 * component is disabled unless preexit was called first.
 */
using UnityEngine;

public class myplus1 : MonoBehaviour {
	bool exiting;

	public AN_PlusButton PlusButton;
	private string PlusUrl = "https://market.android.com/details?id=com.mirodor.superhero.game";

	void Start ()
	{
		PlusButton =  new AN_PlusButton(PlusUrl, AN_PlusBtnSize.medium);
		PlusButton.SetGravity (TextAnchor.UpperLeft);

		}
	public void preexit ()
	{
		print ("exit");
		exiting = true;
		
		}

	void OnDisable ()
		{	
		print ("exit");
		// Once preexit has set exiting, disabling leaves the button as it is.
		if(!exiting){
		if(PlusButton != null)
			{
			PlusButton.Hide();
			} else {
			print ("empty");
			}
		}

			}

	public void hideplus()
	{
		if (PlusButton!=null) {
						try{
							PlusButton.Hide ();} catch{
										}
				}
		}
}
