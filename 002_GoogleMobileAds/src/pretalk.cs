/*
 * Puts the saved player name, or a default title when the stored name is the "0" fallback, in
 * front of this object's TextMesh text.
 */
using UnityEngine;

public class pretalk : MonoBehaviour
{
	private TextMesh t;
	private string s;

	void Start(){
		
						
				if (PlayerPrefs.GetString ("name", "0") != "0") {
						t = gameObject.GetComponent<TextMesh> ();
						s= t.text;
						t.text = PlayerPrefs.GetString ("name", "0") + " " + s;
						} else {
						t = gameObject.GetComponent<TextMesh> ();
						s= t.text;
						t.text = " Superhero " + s;
						}

				}
		}
