using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.UI;
/// <summary>
/// Loads a rewarded video on request and pays 25 coins straight into the saved total.
/// </summary>
public class rewardads : MonoBehaviour
{
private RewardBasedVideoAd rewardBasedVideoAd;
public Text cointext;
  [SerializeField]
  string appID = "ca-app-pub-0000000000000000~0000000000";
  [SerializeField]
  string rewardadid = "ca-app-pub-0000000000000000/0000000000";
    // Start is called before the first frame update
    void Start()
    {
        MobileAds.Initialize(appID); 
        rewardBasedVideoAd = RewardBasedVideoAd.Instance;
        // HandleOnAdRewarded pays the coins; the other handlers are this class's own events, so
        // each of those subscriptions passes on whatever delegates those events hold at this moment.
        rewardBasedVideoAd.OnAdClosed += HandleOnAdClosed;
        rewardBasedVideoAd.OnAdFailedToLoad += HandleOnAdFailedToLoad;
        rewardBasedVideoAd.OnAdLeavingApplication += HandleOnAdLeavingApplication;
        rewardBasedVideoAd.OnAdLoaded += HandleOnAdLoaded;
        rewardBasedVideoAd.OnAdOpening += HandleOnAdOpening;
        rewardBasedVideoAd.OnAdRewarded += HandleOnAdRewarded;
        rewardBasedVideoAd.OnAdStarted += HandleOnAdStarted;

    }
    public void LoadRewardBaseAd()
     {
        rewardBasedVideoAd.LoadAd(new AdRequest.Builder().Build(),rewardadid); 
     }
    public event System.EventHandler<System.EventArgs> HandleOnAdLoaded;
    public event System.EventHandler<AdFailedToLoadEventArgs> HandleOnAdFailedToLoad;
    public event System.EventHandler<System.EventArgs> HandleOnAdOpening;
    public event System.EventHandler<System.EventArgs> HandleOnAdStarted;
    public event System.EventHandler<System.EventArgs> HandleOnAdClosed;
    public event System.EventHandler<System.EventArgs> HandleOnAdLeavingApplication;

    /// <summary>
    /// Coins are granted only by the reward callback, once the video has been watched to its end.
    /// </summary>
    public void ShowRewardBasedAd()
   {
        if (rewardBasedVideoAd.IsLoaded())
        {
            rewardBasedVideoAd.Show();
        }
        else
        {
            print("Dude ,ur ad is not loaded yet..!");
        }
   }  
    void HandleOnAdRewarded(object sender, Reward args)
    {
        // Stored 100 becomes 125, saved at once and shown on the coin label.
        int currentcoinscore = PlayerPrefs.GetInt("CoinScore", 0) + 25;
        PlayerPrefs.SetInt("CoinScore", currentcoinscore);
        PlayerPrefs.Save();
        cointext.text = currentcoinscore.ToString();
    }
   /// <summary>
   /// Waits four seconds after the load request; if loading is still not finished, only the log
   /// line runs and no coins are added.
   /// </summary>
   IEnumerator RewardAds()
    {
        LoadRewardBaseAd();
        yield return new WaitForSeconds(4f);
        ShowRewardBasedAd();
    
    }
   public void claimads()
    {
        StartCoroutine(RewardAds());
    }


    
}
