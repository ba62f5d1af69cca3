/*
 * Each time the object is enabled, builds and loads a new interstitial, waits two seconds, then
 * shows the ad if it has loaded by then.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;
public class videoadsscript : MonoBehaviour {
	

	private InterstitialAd AD;

	[SerializeField]
	private string appID = "YOUR_ADMOB_APP_ID";

	[SerializeField]
	private string bannerID = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
	[SerializeField]
	private string regularAD = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";


	void OnEnable()
	{
		
		StartCoroutine (videoads());
	}

	IEnumerator videoads()
	{
		Requestregularads ();

		yield return new WaitForSeconds (2);

		Debug.Log ("videoads");

		if (AD.IsLoaded ()) {
			AD.Show ();
		}
	}

	private void Requestregularads()
	{
		if (AD != null)
			AD.Destroy ();
		AD = new InterstitialAd (regularAD);
		AdRequest request = new AdRequest.Builder ().Build ();
		AD.LoadAd (request);
	}

}
