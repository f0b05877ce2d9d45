/*
 * Shows one randomly chosen loading-screen tip in the assigned UI text when the object starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingTips : MonoBehaviour {
	public Text TipText;
	string[] s;
int n;
	void Start(){
		s=new string[6];
		s[0]="Block attacks just before impact to reduce damage";
		s[1]="Heavy attacks require 30 seconds to replinsh";
		s[2]="Upgrade Power and Health from Armoury";
		s[3]="Play Challenges to generate XP";
		s[4]="Block attacks just before impact to reduce damage";
		s[5]="Block attacks just before impact to reduce damage";

		// With int arguments Random.Range excludes the upper bound, so n is 0 to 5, one per array
		// slot.
		n=Random.Range (0,6);
		TipText.text= s[n];
	}
		}
