using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Declared here so methods can carry this attribute by name; the constructor takes a type and
/// keeps nothing.
/// </summary>
public sealed class MonoPInvokeCallbackAttribute : System.Attribute 
{    
	public MonoPInvokeCallbackAttribute(System.Type type)
	{ 
		 
	} 
} 

/// <summary>
/// Owns one box view, one banner view and one interstitial. Each Request method destroys the
/// previous object before creating the next, so only one of each exists at a time.
/// </summary>
public class GoogleMobileAdsMgr:MonoBehaviour {

	public static GoogleMobileAdsMgr Instance;

	private string _boxAdId;
	private string _bannerAdId;

	private string _interstitialAdId;
	private BannerView BoxView;
	private BannerView BannerView;

	private InterstitialAd interstitialAd;

	static Action cd;
	/// <summary>
	/// 回到主线程多线程
	/// </summary>
	private ConcurrentQueue<Action> callbackQueue = new ConcurrentQueue<Action>();

	void Awake(){
		Instance = this;
	}
	// Use this for initialization
	void Start () {

		// Only the Android ids are read here, whatever the platform.
		_boxAdId = UtilPath.androidBoxAdId;
		_bannerAdId = UtilPath.androidBannerAdId;
		_interstitialAdId = UtilPath.androidInterstitialAdId;

		// Each view is hidden straight after its request so nothing appears until a Show call; the
		// load handlers hide them again once the ad arrives.
		RequestBoxAd ();
		BoxView.Hide ();
		RequestBannerAd ();
		BannerView.Hide ();
		RequestInterstitial ();
	}

	/// <summary>
	/// Ad SDK events may arrive off the Unity main thread, so the handlers only enqueue work;
	/// Invoke, CancelInvoke and view calls run here on the next frame.
	/// </summary>
	void Update(){
		Action action;
		while (callbackQueue.TryDequeue (out action)) {
			action ();
		}
	}

	/// <summary>
	/// Requires Start to have run, since BoxView is null before that.
	/// </summary>
	public void BoxViewShow(){
		BoxView.Show ();
	}

	public void BoxViewHide(){
		BoxView.Hide ();
	}

	public void BannerViewHide(){
		if (BannerView != null) {
			BannerView.Hide ();
		}
	}

	public void BannerViewShow(){
		if (BannerView != null) {
			BannerView.Show ();
		}
	}
	
	/// <summary>
	/// Requires Start to have run. When the ad is not loaded nothing is shown, and reloading is
	/// left to the retry timers.
	/// </summary>
	public void InterstitialAdsShow(){
		if (interstitialAd.IsLoaded ()) {
			interstitialAd.Show ();
		} else {
			Debug.Log ("播放失败,等待60秒后重新加载");
		}
	}

	public void RequestBoxAd(){
		if (BoxView != null) {
			BoxView.Destroy ();
		}
		this.BoxView = new BannerView(_boxAdId,AdSize.MediumRectangle,AdPosition.Center);
		// Called when an ad request has successfully loaded.
		this.BoxView.OnAdLoaded += HandleBoxAdLoad;
		// Called when an ad request failed to load.
		this.BoxView.OnAdFailedToLoad += HandleBoxAdFailedToLoad;
		
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		// Load the banner with the request.
		BoxView.LoadAd(request);
	}

	public void RequestBannerAd(){
		if (BannerView != null) {
			BannerView.Destroy ();
		}
		// Screen width in dp (pixels / dpi * 160). Example: 1080 px at 480 dpi gives 360, so
		// Banner; 1536 px at 320 dpi gives 768, so Leaderboard. If Screen.dpi reports 0, the float
		// result is infinity and Leaderboard is chosen.
		float width = Screen.width / Screen.dpi * 160;
		AdSize size;
		if (width >= 728) {
			size = AdSize.Leaderboard; // 728x90
		} else if (width >= 468) {
			size = AdSize.IABBanner; // 468x60
		} else {
			size = AdSize.Banner; // 320x50
		}
		// Create a banner at the bottom of the screen.
		this.BannerView = new BannerView(_bannerAdId, size , AdPosition.Bottom);
		// Called when an ad request has successfully loaded.
		this.BannerView.OnAdLoaded += HandleBannerAdLoad;
		// Called when an ad request failed to load.
		this.BannerView.OnAdFailedToLoad += HandleBannerAdFailedToLoad;
		
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		// Load the banner with the request.
		BannerView.LoadAd(request);
	}

	public void RequestInterstitial()
	{
		// Clean up interstitial before using it
		if (interstitialAd != null) {
			interstitialAd.Destroy();
		}

		this.interstitialAd = new InterstitialAd(_interstitialAdId);

		// Called when an ad request has successfully loaded.
		this.interstitialAd.OnAdLoaded += HandleInterstitialLoaded;
		// Called when an ad request failed to load.
		this.interstitialAd.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
		// Called when an ad is shown.
		this.interstitialAd.OnAdOpening += HandleInterstitialOpened;
		// Called when the user returned from the app after an ad click.
		this.interstitialAd.OnAdClosed += HandleInterstitialClosed;
		// Called when the ad click caused the user to leave the application.
		this.interstitialAd.OnAdLeavingApplication += HandleInterstitialLeftApplication;

		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		// Load the interstitial with the request.
		interstitialAd.LoadAd(request);
	}

	public void HandleInterstitialLoaded(object sender, EventArgs args){
		callbackQueue.Enqueue(()=>{
			Debug.Log("插页加载中");
		});
	}

	/// <summary>
	/// Retries after 30 seconds; Invoke finds the method by name, so the string must match
	/// RequestInterstitial.
	/// </summary>
	public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		callbackQueue.Enqueue(()=>{
			Invoke("RequestInterstitial",30);
			Debug.Log("插页加载失败");
		});
	}

	/// <summary>
	/// Cancels a pending retry so a reload cannot destroy the ad while it is on screen.
	/// </summary>
	public void HandleInterstitialOpened(object sender, EventArgs args)
	{
		callbackQueue.Enqueue(()=>{
			CancelInvoke("RequestInterstitial");
		});
	}

	/// <summary>
	/// The next interstitial is loaded 120 seconds after this one closes.
	/// </summary>
	public void HandleInterstitialClosed(object sender, EventArgs args)
	{
		callbackQueue.Enqueue(()=>{
			Invoke("RequestInterstitial",120);
		});
	}

	public void HandleInterstitialLeftApplication(object sender, EventArgs args)
	{
	}

	/// <summary>
	/// A successful load cancels any pending retry and keeps the box hidden until BoxViewShow.
	/// </summary>
	public void HandleBoxAdLoad(object send,EventArgs args){
		callbackQueue.Enqueue(()=>{
			BoxView.Hide ();
			CancelInvoke("RequestBoxAd");
			Debug.Log("方块加载中");
		});
	}

	public void HandleBoxAdFailedToLoad(object sender, AdFailedToLoadEventArgs args){
		callbackQueue.Enqueue(()=>{
			Invoke("RequestBoxAd",30);
			Debug.Log("方块加载失败"+args.Message);
		});
	}

	public void HandleBannerAdLoad(object send,EventArgs args){
		callbackQueue.Enqueue(()=>{
			CancelInvoke("RequestBannerAd");
			BannerView.Hide ();
			Debug.Log("横幅加载中");
		});
	}

	public void HandleBannerAdFailedToLoad(object sender, AdFailedToLoadEventArgs args){
		callbackQueue.Enqueue(()=>{
			Invoke("RequestBannerAd",30);
			Debug.Log("横幅加载失败"+args.Message);
		});
	}
}
