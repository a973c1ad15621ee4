using UnityEngine;

public class AdMobController : MonoBehaviour {

	GoogleMobileAdBanner banner;

    bool signIn;
    int clickSignIn;
    const string LEADERBOARD_NAME = "High score";
    const string LEADERBOARD_ID = "YOUR_LEADERBOARD_ID";

    static AdMobController instance;
    public static AdMobController Instance {
	  get {
	    return instance;
	  }
	}

	void Awake() {
	  if (instance != null) {
	    Instance.ShowAds();
	    Destroy(gameObject);
	  } else {
	    instance = this;
	    DontDestroyOnLoad(gameObject);
	  }
	}

    
	void Start () {
		#if UNITY_ANDROID || UNITY_IPHONE
        Application.targetFrameRate = 60;
		// Initialise the Google Mobile Ad.
		GoogleMobileAd.Init();

		// Preload an interstitial ad so it can be shown later.
		GoogleMobileAd.LoadInterstitialAd();

		// Create a smart banner at the bottom of the screen.
		banner = GoogleMobileAd.CreateAdBanner(TextAnchor.LowerCenter,
			GADBannerSize.SMART_BANNER);
		#endif
		GooglePlayConnection.ActionPlayerConnected += OnPlayerConnected;
		GooglePlayConnection.ActionPlayerDisconnected += OnPlayerDisconnected;
	}
	#region GPGS
    public void LogInOut()
    {
        if (GooglePlayConnection.state != GPConnectionState.STATE_CONNECTED)
        {
            GooglePlayConnection.Instance.Connect();
        }
        else
        {
            getLeaderboardGPGS();
        }
    }

    void OnPlayerDisconnected()
    {
        signIn = false;
    }

    void OnPlayerConnected()
    {
        signIn = true;
        clickSignIn = 1;
        PlayerPrefs.SetInt("clickSignIn", 1);
        PlayerPrefs.Save();
    }

    public void submitScoreGPGS(int score)
    {
        if (signIn)
        {
            GooglePlayManager.Instance.SubmitScoreById(LEADERBOARD_ID, score);
        }
    }

    public void getLeaderboardGPGS()
    {
        GooglePlayManager.Instance.ShowLeaderBoardById(LEADERBOARD_ID);
    }
	#endregion
    #region More app
    public void showFacebook()
    {
       
        Application.OpenURL("https://m.facebook.com/examplegamestudio");
    }
    public void showMore()
    {
        Application.OpenURL("market://search?q=pub:Example+Game+Studio");
    }
    #endregion
    #region Rate and exit game
    public void Rate()
    {
        Application.OpenURL("market://details?id=com.example.bike");
    }

    public void exitNow()
    {
        Application.Quit();
    }
	#endregion
    #region ADS

    public void DisplayInterstitial()

    {

        GoogleMobileAd.ShowInterstitialAd();
		GoogleMobileAd.LoadInterstitialAd();
    }
    public void ShowAds()
    {
        if (banner != null)
            banner.Show();
    }
    public void HideAds()
    {
        banner.Hide();
    }
    
    void OnApplicationQuit()
    {
    }
    #endregion
	// Update is called once per frame
	void Update () {

	}
}
