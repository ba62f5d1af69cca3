using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GoogleMobileAds.Api;
public class Intertialads : MonoBehaviour
{
    private InterstitialAd interstitial;

    /// <summary>
    /// MobileAds.Initialize is called in Awake, Start and OnEnable, so it runs several times per
    /// activation.
    /// </summary>
    public void Awake()
    {
        string appId = "ca-app-pub-0000000000000000~0000000000";
        MobileAds.Initialize(appId);
    }
    // Start is called before the first frame update
    void Start()
    {
        string appId = "ca-app-pub-0000000000000000~0000000000";

        MobileAds.Initialize(appId);
        RequestInterstitial();

    }
    /// <summary>
    /// Each call destroys the earlier InterstitialAd and builds a new one.
    /// </summary>
    public void RequestInterstitial()
    {
        string adUnitId = "ca-app-pub-0000000000000000/0000000000";
        if (interstitial != null)
            interstitial.Destroy();
        interstitial = new InterstitialAd(adUnitId);
        AdRequest request = new AdRequest.Builder().Build();

        interstitial.LoadAd(request);
    }
    public void show()
    {
        // Show only when loading has finished.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }
    public void OnEnable()
    {
        string appId = "ca-app-pub-0000000000000000~0000000000";

        MobileAds.Initialize(appId);
        StartCoroutine(RegularAds());
    }
    /// <summary>
    /// A new ad is requested and shown five seconds later if it has loaded, every time this object
    /// is enabled.
    /// </summary>
    IEnumerator RegularAds()
    {
        RequestInterstitial();
        yield return new WaitForSeconds(5f);
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }
}
