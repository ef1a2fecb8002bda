// Stand-in for the Google Mobile Ads interstitial script on MainGame's object: no ad is shown, the
// call is only logged.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	public void ShowInterstitial ()
	{
		Debug.Log ("GoogleMobileAdsDemoScript.ShowInterstitial: interstitial shown");
	}
}
