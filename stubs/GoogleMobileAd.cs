// Stand-in for the ads and Play games plug-in: no ad network, no sign-in service; it prints what it would show.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class GoogleMobileAd {
	static bool loaded;
	public static void Init(){
		Console.WriteLine("Ads initialised");
	}
	public static void LoadInterstitialAd(){
		loaded = true;
	}
	public static void ShowInterstitialAd(){
		Console.WriteLine(loaded ? "Interstitial shown" : "No interstitial loaded");
		loaded = false;
	}
	public static GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size){
		Console.WriteLine("Banner " + size + " at " + anchor);
		return new GoogleMobileAdBanner();
	}
}

public class GoogleMobileAdBanner {
	public void Show(){
		Console.WriteLine("Banner shown");
	}
	public void Hide(){
		Console.WriteLine("Banner hidden");
	}
}

public enum GADBannerSize { SMART_BANNER }

public enum GPConnectionState { STATE_DISCONNECTED, STATE_CONNECTED }

public class GooglePlayConnection {
	public static GPConnectionState state;
	public static GooglePlayConnection Instance = new GooglePlayConnection();
	public static event Action ActionPlayerConnected = delegate { };
	public static event Action ActionPlayerDisconnected = delegate { };
	public void Connect(){
		state = GPConnectionState.STATE_CONNECTED;
		ActionPlayerConnected();
	}
	public void Disconnect(){
		state = GPConnectionState.STATE_DISCONNECTED;
		ActionPlayerDisconnected();
	}
}

public class GooglePlayManager {
	public static GooglePlayManager Instance = new GooglePlayManager();
	Dictionary<string, int> best = new Dictionary<string, int>();
	public void SubmitScoreById(string id, int score){
		if (!best.ContainsKey(id) || score > best[id]) best[id] = score;
	}
	public void ShowLeaderBoardById(string id){
		Console.WriteLine("Leaderboard " + id + ": " + (best.ContainsKey(id) ? best[id].ToString() : "no score"));
	}
}
