/*
 * Process-wide singleton holding mutable game, reward and ad settings that other classes read and
 * write through GetInstance; it has no logic of its own.
 */
using UnityEngine;

public class Macros
{
    public enum RewardType
    {
        CONTINUE,
        DOUBLE,
        UPGRADE,
        BONUS
    }
    
    /// <summary>
    /// Set lazily by GetInstance.
    /// </summary>
    private static Macros _instance = null;
    public  int order = 0;
	public  int gameOverTimes = 0;
    public  bool upgradedByVideo = false;

	public  bool rewarded = false;
    public  RewardType rewardType = RewardType.CONTINUE;

    public  string android_app_id = "YOUR_ADMOB_ANDROID_APP_ID";
    public  string ios_app_id = string.Empty;
    public  string android_admob_interstitial = "YOUR_ADMOB_ANDROID_INTERSTITIAL_ID";
    public  string android_admob_banner = "YOUR_ADMOB_ANDROID_BANNER_ID";
    public  string ios_admob_interstitial = string.Empty;
    public  string ios_admob_banner = string.Empty;
    public  string android_admob_reward = "YOUR_ADMOB_ANDROID_REWARD_ID";
    public  string ios_admob_reward = string.Empty;

	public  bool showAds = false;
	public  bool continueUsed = false;

    public  bool rewardFullLoaded = false;
    public  bool firstOpen = true;

    public  float sessionScore = 0;
    public  float blastBallsNum = 0;
    public string clickType = "Home";

    public int adShowRates = 2;
    public string android_fb_app_id = "YOUR_FACEBOOK_APP_ID";
  
    public string android_fb_banner = "YOUR_FACEBOOK_BANNER_PLACEMENT_ID";//FB

    public bool fb_banner_shown = false;
    public bool backClick = false;

    public bool shownCollectPannel = false;
    public bool autoContinue = false;

    public float showRewardVideoRate = 7;

    /// <summary>
    /// Filled by LanguageManager.Awake with "Chinese" or "English" and used by LocalizationManager
    /// as the name of the resource to load.
    /// </summary>
    public string systemLanguage = string.Empty;

    

    public Macros()
    {
	    
    }

    /// <summary>
    /// Creates the instance on the first call and returns that same one afterwards. The public
    /// constructor still allows separate instances that do not share this state.
    /// </summary>
    public static Macros GetInstance()
    {
	    if (_instance == null)
	    {
		    _instance = new Macros();
	    }
	    
	    return _instance;
    }
   
}
