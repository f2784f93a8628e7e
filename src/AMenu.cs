/*
 * Keeps one persistent MonoBehaviour that passes game requests for ads, login, purchases, dialogs
 * and exit to a static Android Java class through AndroidJavaClass calls. CreateInstance builds
 * that object once, keeps it across scene loads, records the start time, reads an ad setting from
 * Java into ads_ctr and asks for a banner. getRateResult turns that setting into a random chance,
 * and onRewardSuccess chooses a purchase request from current_reward_type, which must be set
 * before the reward callback arrives.
 */
using UnityEngine;

[AddComponentMenu("NGUI/Internal/AMenu")]
public class AMenu : MonoBehaviour
{
    public static AMenu mInstance = null;

	public static bool mRayDebug = false;

	public static Rect windowRect;
	public static bool XGQIsOk = false;
	public static bool XGQIsShow = false;
	public static Texture2D Bg3DM = null;
	/// <summary>
	/// The request starts when the static fields are first initialised, not when an instance is
	/// created.
	/// </summary>
	public static WWW BgwqWww = new WWW(Application.streamingAssetsPath + "/mywzssm/libao.png");
	public static GUIStyle Bg3DMsy = new GUIStyle();
	public static string[] Bg3DMText;
	public static float[] Bg3DMA;
	public static float Bg3DMEndTime;

	public static float sttime;

	public static bool showLibao = false;

	public static int current_ID = 0;

    // flag to control whether hide panel or not
	public static bool donotHidePanelOnYes = false;

	public static int current_reward_type = 0;

	public static int ads_ctr = 1048044;
	
	public static bool isFirst = true;

	public static bool holdToAmmoFill = true;

	public static bool debugRaycast
	{
		get
		{
			return mRayDebug;
		}
		set
		{
			mRayDebug = value;

			// Outside play mode only the flag is stored and no instance is made.
			if (value && Application.isPlaying)
				CreateInstance();
		}
	}

	public void showInterAdWithLog(string msg){
		Debug.LogError (msg);
		showInterAd ();
	}

	/// <summary>
	/// Create an instance of the Menu if one doesn't already exist.
	/// </summary>

	public static void CreateInstance ()
	{
		// Later calls do nothing, so the Java setting is read and the banner requested once per
		// instance.
		if (mInstance == null)
		{
			GameObject go = new GameObject("AMenu");
			mInstance = go.AddComponent<AMenu>();
			GameObject.DontDestroyOnLoad(go);
			
			sttime = Time.realtimeSinceStartup;
			
			// Overwrites the default ads_ctr with the value from Java, which getRateResult then
			// reads.
			ads_ctr = new AndroidJavaClass("com.google.stick.StickUtil").CallStatic<int>("getAdsCtr");
			Debug.LogError("AMenu - CreateInstance - adsctr = "+ads_ctr);
			new AndroidJavaClass("com.google.stick.StickUtil").CallStatic("postShowBanner");
		}
	}
	
	public void showOpenOptionAd()
	{
		new AndroidJavaClass("com.google.stick.StickUtil").CallStatic("postShowInter");
	}

	public void gameLogin()
	{
		new AndroidJavaClass("com.google.stick.StickUtil").CallStatic("postLogin");
	}


	/// <summary>
	/// Log the specified text.
	/// </summary>

	public static void LogString (string text) { Debug.Log(text); }

	public void Start()
	{
		Debug.LogError ("base.name "+base.name);
	}

	public void Update()
	{
		// Keeps the static pointing at this component even if it was added without CreateInstance.
		mInstance = this;
	}

	public void showDialogRevive()
	{
	}

	public void showDialogFreeGem()
	{
		new AndroidJavaClass("com.google.stick.StickUtil").CallStatic("postShowMsgDialogByType",new object[]{1});
	}

	public void onRewardSuccess()
	{
		// Type 2 ends with no call, 5 and 4 send different product ids, and any other value does
		// nothing.
		if (current_reward_type == 2) {
			return;
		}
		if (current_reward_type == 5) {
			new AndroidJavaClass ("com.google.stick.StickUtil").CallStatic ("postBuy", new object[]{"com.iap.moneyads"});
			return;
		}
		if (current_reward_type == 4) {
			new AndroidJavaClass ("com.google.stick.StickUtil").CallStatic ("postBuy", new object[]{"com.iap.moneyfree"});
		}
	}

	public void onRewardFailed()
	{
		if (donotHidePanelOnYes == true)
			donotHidePanelOnYes = false;
	}

	public void showDialogBuyGem(string itemId)
	{
		new AndroidJavaClass("com.google.stick.StickUtil").CallStatic("postShowBuyDialog");
	}
	
	public bool getRateResult()
	{
		// Integer Range excludes the maximum, so roll is 0 to 99; with ads_ctr 3, 40 of those 100
		// values pass, giving 40 percent. Values 0, 1 and anything else unlisted return false.
		int roll = Random.Range(0, 100);
		Debug.LogError("WqMenu - getRateResult - "+roll);
		switch (AMenu.ads_ctr)
		{
		case 0:
			return false;
		case 2:
			return roll < 20;
		case 3:
			return roll < 40;
		case 4:
			return roll < 60;
		case 5:
			return roll < 80;
		}
		
		return false;
	}
	
	public void restoreStamina()
	{
	}
	
	public void restoreHealth()
	{
	}

	public void showInterAd()
	{
		new AndroidJavaClass("com.google.stick.StickUtil").CallStatic("postShowRateAd");
	}
	
	public void gameExit()
	{
		Debug.LogError("AMenu - gameExit");
		Application.Quit();
	}

	public void gameExitPressed()
	{
		new AndroidJavaClass("com.google.stick.StickUtil").CallStatic("onGameExit");
	}

	public void addSomeGold(string amount)
	{
	}

	public void onBuySuccess(string itemId)
	{
		Debug.LogError ("当前产品 : " + itemId);
	}
	
}
