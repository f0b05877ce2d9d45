/*
 * Appends the saved player name, or a default title when no name is stored, to this object's
 * TextMesh text.
 */
using UnityEngine;


public class NameSuffixLabel : MonoBehaviour
{
	private TextMesh t;

	void Start(){
		if (PlayerPrefs.GetString ("name", "0") != "0") {
			t = gameObject.GetComponent<TextMesh> ();
			t.text=t.text+ " "+PlayerPrefs.GetString ("name", "0")+" !";
				} else {
				t = gameObject.GetComponent<TextMesh> ();
				t.text=t.text+ " Superhero !";
				}
	
	}
}
