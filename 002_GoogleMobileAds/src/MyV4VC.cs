/*
 * Shows a reward-video button for the coins AdColony zone and adds each reward to a saved "xp"
 * total. Start registers the two callbacks, configures AdColony with three zones, then rechecks
 * the button two seconds later through setin2. The play method offers the ad. A successful result
 * updates coinmenu, hides the button and stores the current time in thisDay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class MyV4VC : MonoBehaviour {
	public Text coinmenu;
	public GameObject button;
	private DateTime thisDay;
	public void setvideobutton(){
		if (AdColony.IsV4VCAvailable("YOUR_ADCOLONY_ZONE_COINS"))
		{
			button.SetActive(true);
		}
		else
		{
			button.SetActive(false);
		}

	}

	public void play(){
		print("play");
		PlayV4VCAd("YOUR_ADCOLONY_ZONE_COINS", true, true);
	}
	public void Start(){
		Initialize();

	}
	public void Awake(){
		// Awake runs before Start, so this check comes before Configure; setin2 corrects the
		// button once AdColony is set up.
		setvideobutton();
	}
	private void setdate(){
		thisDay = DateTime.Now;



	}
		public void Initialize()
	{	
		
		AdColony.OnVideoFinished = OnVideoFinished;
		AdColony.OnV4VCResult = OnV4VCResult;
	
		AdColony.Configure("version:1.0,store:google","YOUR_ADCOLONY_APP_ID", new string[]
		              {"YOUR_ADCOLONY_ZONE_COINS", "YOUR_ADCOLONY_ZONE_DARTS", "YOUR_ADCOLONY_ZONE_WAVES"});	
		StartCoroutine(setin2());
	}
	IEnumerator setin2(){
		yield return new WaitForSeconds(2);
		setvideobutton();
	
	
	}
	
	public void PlayV4VCAd(string zoneID, bool prePopup, bool postPopup)
	{
		if (AdColony.IsV4VCAvailable(zoneID))
		{
			Debug.Log("Play AdColony V4VC Ad");
			if (prePopup)
			{
				// A true prePopup goes through OfferV4VC and a false one through ShowV4VC;
				// postPopup is passed on either way.
				AdColony.OfferV4VC(postPopup, zoneID);
			}
			else
			{
				AdColony.ShowV4VC(postPopup, zoneID);
			}
		}
		else
		{
			Debug.Log("V4VC Ad Not Available"); 
		}
	}
	private void OnVideoFinished(bool ad_was_shown)
	{
		Debug.Log("On Video Finished");
	}
	
	private void OnV4VCResult(bool success, string name, int amount)
	{
		
		if (success)
		{
			// A missing key reads as 0, so with 40 stored, an amount of 10 saves 50.
			PlayerPrefs.SetInt("xp", PlayerPrefs.GetInt("xp",0)+amount) ;
			coinmenu.text = PlayerPrefs.GetInt("xp",0)+string.Empty;
			button.SetActive(false);
			setdate();
			
		}
		else
		{
			
		}
	}
}
