// Stand-in for the ad service behind the "Ads" object (not the service): it shows no ad and prints what was asked.
using UnityEngine;

public class Ads : MonoBehaviour {
	
	void ShowAds(){
		print("ShowAds");
	}
	
	void ShowInterstitial(){
		print("ShowInterstitial");
	}
}
