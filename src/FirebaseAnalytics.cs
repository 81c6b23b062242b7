/*
 * Sets up the Firebase Analytics SDK and offers static helpers that send events and user
 * properties. The constant classes hold event names, parameter names and values, and the range
 * labels that the setUserProperty methods choose between. Start calls initialize, which checks
 * Firebase dependencies and, when they are not available, tries to fix them asynchronously.
 * Collection is enabled only after such a successful fix. The static helpers call the SDK directly
 * and do not consult any state that initialize sets up.
 */
using UnityEngine;
using Firebase;
using Firebase.Analytics;

public class eAnalyticsEvent
{
	public const string EventAds = "EventAds";

	public const string EventTutorialSkip = "EventTutorialSkip_";
	public const string EventTutorialComplete = "EventTutorialComplete_";
	
	public const string EventTutorialAllComplete = "EventTutorialAllComplete";
	public const string EventCatalogFish = "EventCatalogFish_";
}
public class eAnalyticsParameter
{
	public const string AdsReward = "AdsReward";
}
public class eAnalyticsParameterValue
{
	public const string AdsRewardChestOpen			= "AdsRewardChestOpen";
	public const string AdsRewardShopFreeGold		= "AdsRewardShopFreeGold";
	public const string AdsRewardFeed				= "AdsRewardFeed";

	public const string AdsRewardFishnetSell		= "AdsRewardFishnetSell";
	public const string AdsRewardExpandAquariumSlot = "AdsRewardExpandAquariumSlot";
	public const string AdsRewardBaitRecovery = "AdsRewardBaitRecovery";
	
	public const string AdsRewardQuestSkip		= "AdsRewardQuestSkip";
	public const string AdsRewardQuestComplete	= "AdsRewardQuestComplete";

	public const string AdsRewardUpgrade = "AdsRewardUpgrade";
}
public class eAnalyticsUserPropertyName
{
	public const string UserGold			= "User_Gold";
	public const string UserCaughtFish		= "User_CaughtFish";

	public const string UserUpgradeRod		= "User_Rod";
	public const string UserUpgradeReel		= "User_Reel";
	public const string UserUpgradeFishLine = "User_FishLine";
}
/// <summary>
/// These are range labels matching the thresholds in setUserPropertyGold, setUserPropertyCaughtFish
/// and setUserPropertyUpgrade. Each label's upper bound equals the &lt;= test that selects it.
/// </summary>
public class eAnalyticsUserProperty
{
	public const string Gold_1000			= "0 ~ 1000";
	public const string Gold_5000			= "1001 ~ 5000";
	public const string Gold_10000			= "5001 ~ 10000";
	public const string Gold_30000			= "10001 ~ 30000";
	public const string Gold_50000			= "30001 ~ 50000";
	public const string Gold_70000			= "50001 ~ 70000";
	public const string Gold_100000			= "70001 ~ 100000";
	public const string Gold_200000			= "100001 ~ 200000";
	public const string Gold_200000Plus		= "200001 ~";
	
	public const string CaughtFish_5		= "0 ~ 5";
	public const string CaughtFish_10		= "6 ~ 10";
	public const string CaughtFish_20		= "11 ~ 20";
	public const string CaughtFish_50		= "21 ~ 50";
	public const string CaughtFish_100		= "51 ~ 100";
	public const string CaughtFish_200		= "101 ~ 200";
	public const string CaughtFish_500		= "201 ~ 500";
	public const string CaughtFish_1000		= "501 ~ 1000";
	public const string CaughtFish_1000Plus = "1001 ~";

	public const string Level_2				= "0 ~ 2";
	public const string Level_3				= "3 ~ 3";
	public const string Level_10			= "4 ~ 10";
	public const string Level_20			= "11 ~ 20";
	public const string Level_30			= "21 ~ 30";
	public const string Level_40			= "31 ~ 40";
	public const string Level_50			= "41 ~ 50";
	public const string Level_60			= "51 ~ 60";

}

public class FirebaseAnalytics : MonoBehaviour
{
    private static System.Action arw;

    // Start is called before the first frame update
    void Start()
    {
        // Initialization starts with an empty callback, so Start neither waits on the result nor
        // reacts to it.
        initialize(() => {	
        });
    }

    /// <summary>
    /// The callback runs whether or not dependencies could be resolved. On the fix path it runs
    /// inside the task continuation, after the second dependency check.
    /// </summary>
    public void initialize(System.Action callback )
    {	
		NLib.Console.trace("Firebase initialize");
		// This initial value is overwritten at once by the synchronous check on the next step.
		Firebase.DependencyStatus dependencyStatus = Firebase.DependencyStatus.UnavailableOther;
		
		dependencyStatus = Firebase.FirebaseApp.CheckDependencies();
		if (dependencyStatus != Firebase.DependencyStatus.Available)
		{
			// FixDependenciesAsync tries to make missing dependencies available, and
			// CheckDependencies is called again afterwards to see whether that worked.
			Firebase.FirebaseApp.FixDependenciesAsync().ContinueWith(task =>
			{
				dependencyStatus = Firebase.FirebaseApp.CheckDependencies();
				if (dependencyStatus == Firebase.DependencyStatus.Available)
				{
					initializeFirebase();
				}
				else
				{
					NLib.Console.error("Could not resolve all Firebase dependencies: {0}", dependencyStatus);
				}
				
				if(callback != null)
				{
					callback();
				}
			});
		}
		else
		{
			if(callback != null)
			{
				callback();
			}
		}
    }

    /// <summary>
    /// Turns on analytics collection, then sets the sign-up method property and the user id.
    /// </summary>
    void initializeFirebase()
    {
        NLib.Console.trace("Firebase Enabling data collection.");
        Firebase.Analytics.FirebaseAnalytics.SetAnalyticsCollectionEnabled(true);
        NLib.Console.trace("Firebase Set user properties.");
		Firebase.Analytics.FirebaseAnalytics.SetUserProperty(Firebase.Analytics.FirebaseAnalytics.UserPropertySignUpMethod, "Google");
		
		Firebase.Analytics.FirebaseAnalytics.SetUserId("Zenderex inc");
    }

    /// <summary>
    /// Gold is mapped to the first bracket whose upper bound it does not exceed. For example, 7500
    /// fails &lt;= 5000 and passes &lt;= 10000, giving "5001 ~ 10000". Zero and negative amounts
    /// land in the first bracket, and the last test catches everything above 200000, so a label is
    /// always chosen.
    /// </summary>
    public static void setUserPropertyGold(long gold)
    {
	    string value = string.Empty;

	    if (gold <= 1000)
	    {
		    value = eAnalyticsUserProperty.Gold_1000;
	    }
	    else if (gold <= 5000)
	    {
		    value = eAnalyticsUserProperty.Gold_5000;
	    }
	    else if (gold <= 10000)
	    {
		    value = eAnalyticsUserProperty.Gold_10000;
	    }
	    else if (gold <= 30000)
	    {
		    value = eAnalyticsUserProperty.Gold_30000;
	    }
	    else if (gold <= 50000)
	    {
		    value = eAnalyticsUserProperty.Gold_50000;
	    }
	    else if (gold <= 70000)
	    {
		    value = eAnalyticsUserProperty.Gold_70000;
	    }
	    else if (gold <= 100000)
	    {
		    value = eAnalyticsUserProperty.Gold_100000;
	    }
	    else if (gold <= 200000)
	    {
		    value = eAnalyticsUserProperty.Gold_200000;
	    }
	    else if (200000 < gold)
	    {
		    value = eAnalyticsUserProperty.Gold_200000Plus;
	    }

	    if (!string.IsNullOrEmpty(value))
	    {
		    Firebase.Analytics.FirebaseAnalytics.SetUserProperty(eAnalyticsUserPropertyName.UserGold, value);
	    }
    }
    
    /// <summary>
    /// Uses the same bracket scheme for caught fish. For example, 12 fails &lt;= 10 and passes
    /// &lt;= 20, giving "11 ~ 20"; counts above 1000 get "1001 ~", and zero or negative counts get
    /// "0 ~ 5".
    /// </summary>
    public static void setUserPropertyCaughtFish(long count)
    {
	    string value = string.Empty;

	    if (count <= 5)
	    {
		    value = eAnalyticsUserProperty.CaughtFish_5;
	    }
	    else if (count <= 10)
	    {
		    value = eAnalyticsUserProperty.CaughtFish_10;
	    }
	    else if (count <= 20)
	    {
		    value = eAnalyticsUserProperty.CaughtFish_20;
	    }
	    else if (count <= 50)
	    {
		    value = eAnalyticsUserProperty.CaughtFish_50;
	    }
	    else if (count <= 100)
	    {
		    value = eAnalyticsUserProperty.CaughtFish_100;
	    }
	    else if (count <= 200)
	    {
		    value = eAnalyticsUserProperty.CaughtFish_200;
	    }
	    else if (count <= 500)
	    {
		    value = eAnalyticsUserProperty.CaughtFish_500;
	    }
	    else if (count <= 1000)
	    {
		    value = eAnalyticsUserProperty.CaughtFish_1000;
	    }
	    else if (1000 < count)
	    {
		    value = eAnalyticsUserProperty.CaughtFish_1000Plus;
	    }

	    if (!string.IsNullOrEmpty(value))
	    {
		    Firebase.Analytics.FirebaseAnalytics.SetUserProperty(eAnalyticsUserPropertyName.UserCaughtFish, value);
	    }
    }
    
    /// <summary>
    /// name becomes the property name directly. Unlike the other two helpers there is no open top
    /// bracket, so a level above 60 leaves value empty.
    /// </summary>
    public static void setUserPropertyUpgrade(string name, int level)
    {
		string value = string.Empty;

		if (level <= 2)
		{
			value = eAnalyticsUserProperty.Level_2;
		}
		else if (level <= 3)
		{
			value = eAnalyticsUserProperty.Level_3;
		}
		else if (level <= 10)
		{
			value = eAnalyticsUserProperty.Level_10;
		}
		else if (level <= 20)
		{
			value = eAnalyticsUserProperty.Level_20;
		}
		else if (level <= 30)
		{
			value = eAnalyticsUserProperty.Level_30;
		}
		else if (level <= 40)
		{
			value = eAnalyticsUserProperty.Level_40;
		}
		else if (level <= 50)
		{
			value = eAnalyticsUserProperty.Level_50;
		}
		else if (level <= 60)
		{
			value = eAnalyticsUserProperty.Level_60;
		}

		// This guard is what skips the SDK call for levels above 60; for gold and caught fish a
		// label is always set before reaching it.
		if (!string.IsNullOrEmpty(value))
		{
			Firebase.Analytics.FirebaseAnalytics.SetUserProperty(name, value);
		}
    }

    /// <summary>
    /// Each of these overloads passes straight through to the SDK's LogEvent with a single
    /// parameter of the matching type.
    /// </summary>
    public static void logEvent(string name, string parameterName, string parameterValue)
    {
	    Firebase.Analytics.FirebaseAnalytics.LogEvent(name,parameterName, parameterValue);
    }

    public static void logEvent(string name, string parameterName, double parameterValue)
    {
	    Firebase.Analytics.FirebaseAnalytics.LogEvent(name, parameterName, parameterValue);
    }
    
    public static void logEvent(string name, string parameterName, long parameterValue)
    {
	    Firebase.Analytics.FirebaseAnalytics.LogEvent(name, parameterName, parameterValue);
    }
    
    public static void logEvent(string name, string parameterName, int parameterValue)
    {
	    Firebase.Analytics.FirebaseAnalytics.LogEvent(name, parameterName, parameterValue);
    }

    /// <summary>
    /// Sends any number of prebuilt Parameter objects under one event name.
    /// </summary>
    public static void logEvent(string name, params Parameter[] parameters)
    {
	    Firebase.Analytics.FirebaseAnalytics.LogEvent(name, parameters);
    }
    
    /// <summary>
    /// Logs an event with no parameters.
    /// </summary>
    public static void logEvent(string name)
    {
	    Firebase.Analytics.FirebaseAnalytics.LogEvent(name);
    }
}
