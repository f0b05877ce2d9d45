/*
 * Opens a fixed privacy policy web page through Application.OpenURL when its public method is
 * called.
 */
using UnityEngine;

public class policy : MonoBehaviour {
		public void OpenPrivacyPolicy(){
		Application.OpenURL("http://studio.example/2017/02/privacy-policy.html");}
}
