/*
 * Runs the same AdColony flow as the coin version, but for the darts and waves zones, each with
 * its own button. Start configures AdColony and, 0.2 seconds later, shows or hides each button by
 * whether its zone has a video ready. Rewards are told apart by the name reported, not the zone:
 * "Darts" adds 2 to the saved darts count and "Shockwave" adds 1 to waves. The amount sent is
 * ignored in both cases, and after any successful result both buttons are checked again.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;

public class Myvideo : MonoBehaviour {
	public Text dartsui;
	public Text wavesui;
	public Transform dartbutton;
	public Transform wavebutton;
	public void setvideobutton(){
		print("setting");
		if (AdColony.IsV4VCAvailable("YOUR_ADCOLONY_ZONE_DARTS"))
		{
			dartbutton.gameObject.SetActive(true);
			print("Video available");
		}
		else
		{
			dartbutton.gameObject.SetActive(false);
			print("Video not available");
		}
		if (AdColony.IsV4VCAvailable("YOUR_ADCOLONY_ZONE_WAVES"))
		{
			wavebutton.gameObject.SetActive(true);
		}
		else
		{
			wavebutton.gameObject.SetActive(false);
		}
	
	}
	
	public void playdart(){
        print("play");
		PlayV4VCAd("YOUR_ADCOLONY_ZONE_DARTS", true, true);
	}
    public void playwave()
    {
        print("play");
        PlayV4VCAd("YOUR_ADCOLONY_ZONE_WAVES", true, true);
    }
	public void Start(){
		Initialize();
		
	}
	public void Awake(){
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
		// This delay is a tenth of the two seconds the coin version waits before its first
		// availability check.
		yield return new WaitForSeconds(.2f);
		setvideobutton();
		
		
	}
	
	public void PlayV4VCAd(string zoneID, bool prePopup, bool postPopup)
	{
		if (AdColony.IsV4VCAvailable(zoneID))
		{
			print("Play AdColony V4VC Ad");
			if (prePopup)
			{
				AdColony.OfferV4VC(postPopup, zoneID);
			}
			else
			{
				AdColony.ShowV4VC(postPopup, zoneID);
			}
		}
		else
		{
			print("V4VC Ad Not Available"); 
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
			if (name == "Darts")
			{
				// With 3 darts stored, a reward saves and shows 5.
				PlayerPrefs.SetInt("darts",PlayerPrefs.GetInt("darts",0)+2) ;
				dartsui.text = PlayerPrefs.GetInt("darts",0)+string.Empty;
			}
			else if(name == "Shockwave"){
				// This read has no default value, but Unity returns 0 for a missing int key, so
				// the first reward stores 1.
				PlayerPrefs.SetInt("waves",PlayerPrefs.GetInt("waves")+1);
				wavesui.text = PlayerPrefs.GetInt("waves",0)+string.Empty;
			}
			// This runs even when the name matches neither case, so a zone with no further video
			// has its button hidden.
			setvideobutton();
			
		}
		else
		{
			
		}
	}
}
