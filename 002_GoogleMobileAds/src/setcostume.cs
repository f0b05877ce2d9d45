/*
 * Applies the saved costume from PlayerPrefs at start: textures for the stored colour on suit,
 * head and horn materials, the stored horn variant, and the belt on or off.
 */
using UnityEngine;

public class setcostume : MonoBehaviour {
	public Material suit,head,horn;
	public Texture blackhead,blacksuit,blackhorn,redhead,redsuit,redhorn,greenhead,greensuit,greenhorn;
	int color,hornno,beltno;
	public GameObject[] horns;
	public GameObject belt;
	void Start(){
		refreshcolor ();
		refreshhorns ();
		refreshbelt ();
		}
	void refreshcolor()
		{
		 // Colour 0 is black, 1 (also the default when unset) is red, and any other value is
		 // green.
		 color = PlayerPrefs.GetInt ("color", 1);
		if(color==0)
			black();
		else if(color==1)
			red ();
		else
			green ();
		}
	void black()
		{

		suit.mainTexture=blacksuit;
		head.mainTexture=blackhead;
		horn.mainTexture=blackhorn;
		}

	void red()
	{

		suit.mainTexture=redsuit;
		head.mainTexture=redhead;
		horn.mainTexture=redhorn;
	}
	void green()
	{

		suit.mainTexture=greensuit;
		head.mainTexture=greenhead;
		horn.mainTexture=greenhorn;
	
	}
	void resethorns()
	{
	// Needs horns to hold at least four entries; all four are hidden so only the chosen one ends
	// up visible.
	for (int i =0; i<4;i++)
			{
			horns[i].SetActive(false);
			}
		}
	void refreshhorns()
	{
		// The stored value, default 1, indexes horns directly, so it must lie within the array.
		hornno= PlayerPrefs.GetInt ("horn", 1);
	resethorns();
	horns [hornno].SetActive (true);
	}
	void refreshbelt()
	{
		beltno= PlayerPrefs.GetInt ("belt", 1);
		if (beltno==1) {belt.SetActive(true);}
		      else{belt.SetActive(false);}
	}
}
