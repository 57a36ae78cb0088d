/*
 * Drives the game's NGUI interface: button clicks wired in Start go to handlers that mostly set
 * GameController.instance.GameState and then call its UIHandler, while the public *Active methods
 * show or hide panels for that controller. It also keeps the run's score, multiplier and current
 * head level, and shows two health dials as rotating progress bars. Head progression runs
 * ChallengeForHeadCut, then OnLevelUp and PlayExpandAnimation, then a delayed
 * RavanHeadDestroyEffect and StopRavanHeadEffect; the last raises OnLevelChange and saves
 * checkpoints at levels 4 and 7 in PlayerPrefs. Billing is set up in Start, and its callbacks
 * write purchase flags to PlayerPrefs that MenuActive reads later. Achievements and leaderboard
 * scores go through Unity's Social API only when isConnected reports network reachability.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using GooglePlayGames;

/// <summary>
/// Start stores this component in the static instance field, so other scripts can reach it only
/// after Start has run; if several copies exist, the last one to start wins.
/// </summary>
public class UIManager : MonoBehaviour {

	/// <summary>
	/// Subscribers receive the new 1-based head level.
	/// </summary>
	public delegate void LevelChange(int gameLevel);

    /// <summary>
    /// LockClicked flips this value between In and Out, and the main menu is shown whenever it
    /// becomes In.
    /// </summary>
    public enum LockState { Out=0,In=1};
    /// <summary>
    /// Out means the head HUD is expanded and In means it is collapsed; PlayExpandAnimation and
    /// CheckravanHeadAnim are the only places that change it.
    /// </summary>
    private enum State { Out = 0, In = 1 };
	public LevelXP setXp;
    /// <summary>
    /// Raised directly, with no null check, from StopRavanHeadEffect and ResetGameUI, so at least
    /// one subscriber must be attached before either of them runs.
    /// </summary>
    public static event LevelChange OnLevelChange;
	public UILabel multiplier;	
    public UILabel checkPointText;
	public GameObject checkPointRestore;
	public GameObject checkpoint1;
	public GameObject checkpoint2;
	public static UIManager instance;
	
	public GameObject RamHUD;
    public GameObject otherNineHead;
	public GameObject boomTexture;
	public GameObject starAnimationGameObject;
	public GameObject UnlockScreenAfter3rdLevel;
	public GameObject LockSidebar;
    public GameObject scoreLogo;
	public GameObject menuActiveEffects;
	public GameObject raavanHealth;
	public GameObject ramHealth;
	public GameObject ramHealthBack;
	public GameObject splashLogo;
	public GameObject tapToContinue;
    public GameObject settingsScreenContents;
	public GameObject statsScreen;
	public GameObject[] referenceObj;
	public GameObject health;
	public GameObject ravanHealthBack;

	/// <summary>
	/// Scratch value that setScore and AddBonusScore parse from the score label before writing the
	/// new total back.
	/// </summary>
	private int _scoreCalculate;
    /// <summary>
    /// Points that each setScore call adds. StartGame sets it, and each destroyed head adds one.
    /// </summary>
    protected int _multiplier = 1;
	/// <summary>
	/// The run's score lives only as text in this label. getScore, setScore, AddBonusScore and
	/// GameOverStats all use int.Parse on it, so it must always hold a plain integer.
	/// </summary>
	public UILabel _score;
    public UILabel feedbackMsg;

	public GameObject scoreBase;
	public GameObject comboTransform;
	public GameObject ComboHold;
	public GameObject ravanHeadProgressBar;
	public GameObject ramHealthProgressBar;
	public GameObject newDamagePlane;
	public GameObject ramEffect;
	public GameObject ravanEffect;

	public UIImageButton play_btn;
	public UIImageButton settings_btn;
	public UIImageButton stats_btn;
	public UIImageButton ingame_pausebtn;
	public UIImageButton Ingame_playbtn;
	public UIImageButton settingsOkButton;
	public UIImageButton facebook_btn;
	public UIImageButton twitter_btn;
	public UIImageButton Replay;
	public UIImageButton Home;
	public UIImageButton twitterShare;
    

	//For final Score
	public UILabel labelScore;
	public UILabel labelHighScore;
	public UILabel LabelHeadDefeated;
	public UILabel LabelNewHighScore;
	public GameObject GameOverScreen;//Levelcomplete
	public GameObject sunray;
	public UIImageButton replay_btn;
	public UIImageButton home_btn;
	public UIImageButton Stats_Ok_Button;

	public GameObject pause_menu;
	public UIImageButton ravanHeadbtn;
    /// <summary>
    /// 1-based index of the head under attack; allHeads[_gameLevel - 1] is that head, and level 10
    /// is the last head before the win sequence.
    /// </summary>
    public int _gameLevel = 1;
	


	/// <summary>
	/// Index 0, 1 and 2 start a run at levels 1, 4 and 7 (see the handlers wired in Start).
	/// </summary>
	public UIImageButton[] headButton=new UIImageButton[3];
    /// <summary>
    /// Indexed by level minus one. CheckRavanDestroyedHead hides heads below the start level, and
    /// RavanHeadBoost shows them all again.
    /// </summary>
    public GameObject[] allHeads=new GameObject[10];

    public GameObject expandableObject;
	public ParticleSystem headDestroyParticle;

	public TextMesh headlostText;
    public TextMesh currentHead;
    
    State ExpandState;
    public LockState currLockState;

	GameObject comboTransformObj;
	public GameObject tempRavanHUDObj;
	public GameObject tempRamHUD;
	public GameObject refObjTop;
	public GameObject refObjBottom;
	public GameObject tempSocialButton;
	public GameObject barObj;
	public GameObject tapText;
	public GameObject menu_btnaround_texture;
	
	public bool testMode=false;
    public bool isNewLevel = false;
	public bool isScoreAddup=false;
    
    /// <summary>
    /// Degrees added to the Ravan dial's z rotation on each DoHealthDown call.
    /// </summary>
    public int ravanHeadDamageRate = 5;

    //Stats Screen
    public UILabel bestScore;
    public UILabel bestComboMoves;
    public UILabel maximumHeadDefeated;
    public UILabel totalGamesPlayed;

    public UIImageButton unlock;
    public UIImageButton restore;
    public UIImageButton cross_btn;
    public UIImageButton achievment;
    public UIImageButton leaderboard;
    public UIImageButton credits;
    public UIImageButton skipButton;
    public UIImageButton creditsBackButton;
    public UIImageButton backButtonTutorial;
    public UIImageButton tutorialButton;
    public UIImageButton nextButton;
    public UIImageButton prevButton;
    public UIImageButton storyButton;
    public UIImageButton learnButton;
    public UIImageButton learningCloseButton;
    public UIImageButton unlockCross;
	public UIImageButton removeAdd;

    public UISprite achivBackground;
    public UISprite leaderBackground;


    /// <summary>
    /// Total degrees of damage on the Ram dial, applied as a negative z rotation; ResetGameUI
    /// returns it to 0.
    /// </summary>
    float ramHealthRotation = 0f;
    public GameObject gamewonObject;
    public GameObject creditsObject;
    public GameObject storyBack;
    public GameObject tutorialObj;
    public GameObject backPlaneObj;
    public GameObject gameLearningObject;
    public ParticleSystem[] firework;



    /// <summary>
    /// Current tutorial page, from 0 to 2; positionMove is the matching slide offset of 1024 units
    /// per page.
    /// </summary>
    int TutsCounter = 0;
    float positionMove = 0.0f;
    bool isTutorial = false;

	public UIImageButton purchaseBtn;
	public UIImageButton restoreBtn;
	public UIImageButton crossBtn;
	public GameObject removeAdsObject;
	public UILabel removeAddPrice;
	public UIImageButton  noInternetCross;
	public GameObject  noInternet;

	/// <summary>
	/// Flipped on every ActivateOtherNineHead call instead of being read from ExpandState, so the
	/// nine-head panel stays in step only while expand and collapse calls alternate.
	/// </summary>
	bool active = false;//for Other Nine Heads
    
   
    /// <summary>
    /// Starts with the head HUD collapsed and the lock set to In, then wires every button and
    /// starts billing.
    /// </summary>
    void Start()
    {
        currLockState = LockState.In;
        ExpandState = State.In;
        expandableObject.SetActive(false);
		// Assigned here and not in Awake, so scripts that read UIManager.instance from their own
		// Awake would find it unset.
		instance = this;

		// The Play Games platform is activated only if the device is reachable when the scene
		// starts.
		if (isConnected())
        {
			PlayGamesPlatform.Activate();
		}

		// Head buttons start runs at levels 1, 4 and 7; StartGame restores the saved checkpoint
		// score for 4 and 7.
		UIEventListener.Get(headButton[0].gameObject).onClick = OnStartFromHeadOne;
		UIEventListener.Get(headButton[1].gameObject).onClick = OnStartFromThirdHead;
		UIEventListener.Get(headButton[2].gameObject).onClick = OnStartFromSixthHead;
		
		UIEventListener.Get(play_btn.gameObject).onClick = OnPlayButtonClick;
		UIEventListener.Get(ingame_pausebtn.gameObject).onClick = OnInGamePause;		
		UIEventListener.Get(Ingame_playbtn.gameObject).onClick = OnInGamePlay;		
		UIEventListener.Get(stats_btn.gameObject).onClick = OnStatsClick;
		UIEventListener.Get(Stats_Ok_Button.gameObject).onClick = OnStatsOkClick;

		UIEventListener.Get(settings_btn.gameObject).onClick = OnSettingsClick;
		UIEventListener.Get(settingsOkButton.gameObject).onClick = OnSettingsOkButtonClick;
	    UIEventListener.Get(facebook_btn.gameObject).onClick = OnFacebookButtonClick;
		UIEventListener.Get(twitter_btn.gameObject).onClick = OnTwitterButtonClick;
		UIEventListener.Get(Home.gameObject).onClick = OnHomeButtonClick;
		UIEventListener.Get(Replay.gameObject).onClick = OnRePlayGame;
		UIEventListener.Get(replay_btn.gameObject).onClick = OnRePlayGame;
		UIEventListener.Get(home_btn.gameObject).onClick = OnHomeButtonClick;
		UIEventListener.Get(ravanHeadbtn.gameObject).onClick = OnravanHeadClick;
		
		UIEventListener.Get(cross_btn.gameObject).onClick = OnLockCrossClicked;
		
		UIEventListener.Get(purchaseBtn.gameObject).onClick = OnUnlockButtonClick;
		UIEventListener.Get(restoreBtn.gameObject).onClick = OnRestoreButtonClick;
		UIEventListener.Get(removeAdd.gameObject).onClick = OnRemoveAddClick;
		UIEventListener.Get(credits.gameObject).onClick = OnCreditsClick;
		UIEventListener.Get(skipButton.gameObject).onClick =OnSkipButtonClick;
		UIEventListener.Get(creditsBackButton.gameObject).onClick =OnCreditsbackClick;
		UIEventListener.Get(achievment.gameObject).onClick = OnAchievementClick;
		UIEventListener.Get(leaderboard.gameObject).onClick = OnLeaderboardClick;
		UIEventListener.Get(backButtonTutorial.gameObject).onClick =OnCreditsbackClick;
		UIEventListener.Get(tutorialButton.gameObject).onClick =OnTutorialButtonClick;
		UIEventListener.Get(nextButton.gameObject).onClick =OnNextButtonClick;
		UIEventListener.Get(prevButton.gameObject).onClick =OnPrevButtonClick;
		UIEventListener.Get(storyButton.gameObject).onClick =OnStoryButtonClick;
		UIEventListener.Get(learnButton.gameObject).onClick =OnLearnButtonClick;
		UIEventListener.Get(learningCloseButton.gameObject).onClick =OnLearningCloseClick;
		UIEventListener.Get(unlockCross.gameObject).onClick = OnUnlockCrossClick;
		UIEventListener.Get(crossBtn.gameObject).onClick = OnCrossButtonClick;
		UIEventListener.Get(noInternetCross.gameObject).onClick = OnNoInternetClick;

		
		

		// Billing callbacks are subscribed right after init and removed in OnDestroy, so a
		// destroyed UIManager receives no late events.
		GoogleIAB.init(ConstDATA.varIABKey);
	
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		//All skus to be updated
		string[] skus = { "full_version","as_remove_ads" };
		// Results arrive later in queryInventorySucceededEvent, which fills in the remove-ads
		// price and restores flags for past purchases.
		GoogleIAB.queryInventory( skus);
    }
	void OnDestroy()
	{
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
	}
	void billingSupportedEvent()
	{
		Debug.Log( "billingSupportedEvent" );
		
		
	}
	/// <summary>
	/// Shows the remove-ads price and turns owned purchases back into PlayerPrefs flags, so
	/// ownership is recovered after a reinstall.
	/// </summary>
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		Debug.Log( string.Format( "queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );
		foreach(GoogleSkuInfo skuInfo in skus)
		{
			Debug.Log("these are prod ids"+skuInfo.productId);
			// Only the remove-ads product's price is displayed; other SKUs are only logged.
			if(skuInfo.productId=="as_remove_ads")
			{
				removeAddPrice.text=skuInfo.price;
			}
		}
		if( purchases != null )
		{
			foreach(GooglePurchase purchase in purchases )
			{
				// Owning the remove-ads product sets both the full-version flag and the
				// ads-removed flag.
				if(purchase.productId=="as_remove_ads")
				{
					Debug.Log("restore Sucessful");
					PlayerPrefs.SetString(ConstDATA.isFullVersionVar,"yes");
					PlayerPrefs.SetString(ConstDATA.isAddRemoved,"yes");
				}			
			}
		}
		else
		{
			Debug.Log("sorry there are no purchases found ");
		}
	}
	/// <summary>
	/// Every successful purchase sets the full-version flag whatever the product; only the
	/// remove-ads product also sets the ads-removed flag, which hides the menu's remove-ads button.
	/// </summary>
	void purchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log( "purchaseSucceededEvent: " + purchase );

		//full version purchase
		PlayerPrefs.SetString(ConstDATA.isFullVersionVar,"yes");	
		if(purchase.productId=="as_remove_ads")
		{
			PlayerPrefs.SetString(ConstDATA.isAddRemoved,"yes");
		}
	}
	void consumePurchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log( "consumePurchaseSucceededEvent: " + purchase );

		//full version purchase
		PlayerPrefs.SetString(ConstDATA.isFullVersionVar,"yes");	
	}
    /// <summary>
    /// Runs each frame to match the tutorial arrows to the current page, move a pending combo label
    /// and switch the prompts that depend on GameController's state.
    /// </summary>
    void Update()
    {
        if (isTutorial)
        {
            // Page 2 is the last page, so it has no Next button; page 0 has no Previous button.
            if (TutsCounter == 2)
            {
                nextButton.gameObject.SetActive(false);
            }
            else
            {
                nextButton.gameObject.SetActive(true);
            }
            if (TutsCounter == 0)
            {
                prevButton.gameObject.SetActive(false);
            }
            else
            {
                prevButton.gameObject.SetActive(true);
            }
        }

		if (isScoreAddup) {
            // Moves the combo label a share of its remaining distance toward the score label each
            // frame. At 60 fps, Time.deltaTime * 5 is about 0.08, so it closes roughly 8% of the
            // gap per frame and slows as it nears. comboTransformObj must already exist, which
            // InstantiateComboTransform ensures.
            comboTransformObj.transform.position=Vector3.Lerp(comboTransformObj.transform.position, _score.gameObject.transform.position, Time.deltaTime * 5f);			
		}

		// The tap prompt shows only in NEWGAME once the story object has no TypewriterEffect left,
		// which means the typing has been removed or finished.
		if (GameController.instance.GameState == GameController.State.NEWGAME && !GameController.instance.storyObject.GetComponent<TypewriterEffect>()) {
			tapText.SetActive(true);		
		} else {
			tapText.SetActive(false);
		}

		// During WAIT, the state used between a head cut and the next level, the pause button
		// stays hidden.
		if(GameController.instance.GameState==GameController.State.WAIT)
		{
			InGamePauseButtonActive(false);
		}
    }
    void LockClicked()
    {
        if (currLockState == LockState.In)
        {
            currLockState = LockState.Out;
            MenuActive(false);
        }
        else if (currLockState == LockState.Out)
        {
            currLockState = LockState.In;
            MenuActive(true);
        }
    }

	/// <summary>
	/// Asks the user to sign in only when reachable; showing ads waits for the callback to report
	/// success.
	/// </summary>
	private void AuthenticateUser()
	{
		if (isConnected ()) {
						
			Social.localUser.Authenticate ((bool success) => {
				if (success) {
					Debug.Log ("Login success");
					GameController.instance.ShowAds();								
				} else {
					Debug.Log ("Login failed");
				}
			});
		}
	}

    /// <summary>
    /// True only for LAN/Wi-Fi or carrier data reachability; NotReachable returns false.
    /// </summary>
    static bool isConnected()
    {
        if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork || Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
            return true;
        else
            return false;
    }
	/// <summary>
	/// With testMode set, DamangeRamHealth ignores damage; StartGame clears it again.
	/// </summary>
	void PlayOnTestMode()
	{
		testMode = true;
		GameController.instance.GameState = GameController.State.PLAY;
		GameController.instance.UIHandler();		
	}

	/// <summary>
	/// Closing the no-internet panel reopens the purchase panel it replaced.
	/// </summary>
	private void OnNoInternetClick(GameObject obj)
	{
		NoInternetActive (false);
		PurchaseMenuActive (true);
	}

	private void OnStartFromThirdHead (GameObject obj)
	{
		StartGame (4, 1);				
	}
	private void OnStartFromSixthHead (GameObject obj)
	{
		StartGame (7, 1);				
	}
	private void OnStartFromHeadOne (GameObject obj)
	{
		StartFromHeadOne ();
	}
	private void StartFromHeadOne()
	{
		StartGame (1, 1);		
	}

	/// <summary>
	/// Opens the purchase panel, which also hides the main menu, and asks for current inventory.
	/// </summary>
	private void OnRemoveAddClick(GameObject obj)
	{
		PurchaseMenuActive (true);
		Debug.Log ("Remove Add Click :)");
		UpdatePriceList ();
	}



	/// <summary>
	/// Leaves the unlock prompt for the final score screen and fills in its stats.
	/// </summary>
	private void OnUnlockCrossClick(GameObject obj)
	{
		UnlockScreenAfter3rdLevel.SetActive (false);
		GameOverScreen.SetActive (true);
		GameOverStats ();
	}

	/// <summary>
	/// PurchaseMenuActive always hides the main menu, so closing the panel has to show it again
	/// here.
	/// </summary>
	private void OnCrossButtonClick(GameObject obj){
		PurchaseMenuActive (false);
		MenuActive (true);
	}

	private void OnLearnButtonClick(GameObject obj)
	{
		GameController.instance.GameState = GameController.State.LEARN;
		GameController.instance.UIHandler();
		ChangeBackgroundColor ();
	}

	private void OnLearningCloseClick(GameObject obj)
	{
		GameController.instance.GameState = GameController.State.None;
		GameController.instance.UIHandler();
		LearningActive(false);
	}

	private void OnStoryButtonClick(GameObject obj){		
		GameController.instance.GameState = GameController.State.NEWGAME;
		GameController.instance.UIHandler();
	}

    /// <summary>
    /// Moves one page right. Example: from page 0, positionMove becomes 1024 and the strip tweens
    /// to x = -1024; the counter stops at 2, which is x = -2048.
    /// </summary>
    private void OnNextButtonClick(GameObject obj)
    {
        if (tutorialObj.transform.localPosition.x > -2048 && TutsCounter < 2)
        {
            positionMove += 1024f;
            TweenPosition.Begin(tutorialObj,0.5f,new Vector3(-positionMove,0f,0f));
            TutsCounter++;            
        }
    }
    /// <summary>
    /// Reverses OnNextButtonClick: one page left, and never below page 0.
    /// </summary>
    private void OnPrevButtonClick(GameObject obj)
    {
        if (tutorialObj.transform.localPosition.x <0 && TutsCounter > 0)
        {
            positionMove -= 1024f;
            TweenPosition.Begin(tutorialObj, 0.5f, new Vector3(-positionMove, 0f, 0f));
            TutsCounter--;
        }
    }	

    /// <summary>
    /// Update controls the arrows only while isTutorial is set, so the flag is set last, after the
    /// panel is shown.
    /// </summary>
    private void OnTutorialButtonClick(GameObject obj)
    {
        SettingsActive(false);
        tutorialObj.SetActive(true);
        backButtonTutorial.gameObject.SetActive(true); 
        nextButton.gameObject.SetActive(true);
        prevButton.gameObject.SetActive(true);
        ChangeBackgroundColor();
        isTutorial = true;
    }

    /// <summary>
    /// If the user is signed out or offline, this click only tries to sign in, and the achievements
    /// UI waits for a later click.
    /// </summary>
    private void OnAchievementClick(GameObject obj)
    {
		if (Social.localUser.authenticated && isConnected()) {
			Social.ShowAchievementsUI ();
		} else {
			AuthenticateUser();
		}
    }

    private void OnLeaderboardClick(GameObject obj)
    {
		if (Social.localUser.authenticated  && isConnected()) {
			Social.ShowLeaderboardUI ();
		} else {
			AuthenticateUser();			
		}
    }

    /// <summary>
    /// Used by both the credits and tutorial back buttons; obj is whichever button was clicked, and
    /// it hides itself.
    /// </summary>
    private void OnCreditsbackClick(GameObject obj)
    {
        GameController.instance.GameState = GameController.State.None;
        GameController.instance.UIHandler();
        tutorialObj.SetActive(false);
        nextButton.gameObject.SetActive(false);
        prevButton.gameObject.SetActive(false);
        obj.SetActive(false);
        isTutorial = false;
    }

    /// <summary>
    /// Clears the story text and destroys the TypewriterEffect so the typing stops for good.
    /// </summary>
    private void OnSkipButtonClick(GameObject obj)
    {
        GameController.instance.GameState = GameController.State.None;
        GameController.instance.UIHandler();
        GameController.instance.storyObject.GetComponent<UILabel>().text = string.Empty;
        Destroy(GameController.instance.storyObject.GetComponent<TypewriterEffect>());
        obj.gameObject.SetActive(false);
    }

    private void OnLockCrossClicked(GameObject obj)
    {
        LockClicked();
        // A scale of zero hides the sidebar; OnLockClick scales it up to 0.85 instead.
        TweenScale.Begin(LockSidebar, 0.2f, new Vector3(0f, 0f, 0f));
    }

    private void OnLockClick(GameObject obj)
    {
        LockClicked();
        LockSidebar.SetActive(true);
        TweenScale.Begin(LockSidebar, 0.5f, new Vector3(0.85f, 0.85f, 0.85f));
    }

    private void OnStatsOkClick(GameObject obj)
    {
        GameController.instance.GameState = GameController.State.None;
        GameController.instance.UIHandler();
    }

    /// <summary>
    /// Clicking the head toggles the expanded head HUD and pauses, except after the game is won.
    /// </summary>
    private void OnravanHeadClick(GameObject obj)
    {
		if (GameController.instance.GameState != GameController.State.GAMEWON) {
            PlayExpandAnimation();
            GameController.instance.GameState = GameController.State.PAUSE;
            GameController.instance.UIHandler();
        }
    }
	void OnCreditsClick(GameObject obj)
	{
		GameController.instance.GameState = GameController.State.CREDITS;
		GameController.instance.UIHandler ();
	}
    /// <summary>
    /// Expanding shows the nine-head panel 0.5 s later, after the scale-up animation; collapsing
    /// hides it at once.
    /// </summary>
    void PlayExpandAnimation()
    {
        expandableObject.SetActive(true);
        if (ExpandState == State.In)
        {
            expandableObject.GetComponent<Animation>().Play(ConstDATA.AnimHUDExpandScaleUp);
            Invoke("ActivateOtherNineHead", 0.5f);
            ExpandState = State.Out;
        }
        else if (ExpandState == State.Out)
        {
            expandableObject.GetComponent<Animation>().Play(ConstDATA.AnimHUDExpandScaleDown);           
            ActivateOtherNineHead();            
            ExpandState = State.In;
        }
    }
    /// <summary>
    /// Collapses only when expanded, so calling it while collapsed changes nothing; every restart,
    /// resume and home path calls it for that reason.
    /// </summary>
    void CheckravanHeadAnim()
    {
        if (ExpandState == State.Out)
        {
            expandableObject.GetComponent<Animation>().Play(ConstDATA.AnimHUDExpandScaleDown);           
            ActivateOtherNineHead();            
            ExpandState = State.In;
        }
    }
  
    /// <summary>
    /// Arrows still on screen are destroyed before returning to the menu; the HUD is then collapsed
    /// and the run's UI reset.
    /// </summary>
    void OnHomeButtonClick(GameObject obj)
    {
        GameController.instance.FindAndDestroyArrowOnScreen();
		GameController.instance.MainMenu ();
		CheckravanHeadAnim ();
		ResetGameUI ();
        
    }
	

	void OnFacebookButtonClick(GameObject obj)
	{
        Application.OpenURL("https://social.example/pages/game-page");

        // The social achievement is reported only for full-version games.
        if (GameController.instance.isFullVersionGame())
        {
            ReportAchievement("CgkI5Nea9bINEAIQHA", 100);
        }
	}

	void OnTwitterButtonClick(GameObject obj)
	{		
        Application.OpenURL("https://microblog.example/gamepage");
        if (GameController.instance.isFullVersionGame())
        {
            ReportAchievement("CgkI5Nea9bINEAIQHA", 100);
        }
	}

	/// <summary>
	/// When offline, the purchase panel is swapped for the no-internet panel, and OnNoInternetClick
	/// swaps them back.
	/// </summary>
	void OnUnlockButtonClick(GameObject obj)
	{
		if (isConnected ()) {
			GoogleIAB.purchaseProduct ("as_remove_ads");
		} else {
			NoInternetActive (true);
			PurchaseMenuActive (false);
		}
	}

	/// <summary>
	/// The inventory query is asynchronous; any owned product is written to PlayerPrefs by
	/// queryInventorySucceededEvent.
	/// </summary>
	void OnRestoreButtonClick(GameObject obj)
	{
		if (isConnected ()) {
			if (PlayerPrefs.GetString (ConstDATA.isFullVersionVar) == "yes") {
				Debug.Log (" you have already purchased the full version");
			} else {
				string[] skus = { "full_version" };
			
				GoogleIAB.queryInventory (skus);
				if (PlayerPrefs.GetString (ConstDATA.isFullVersionVar) == "yes") {
					Debug.Log ("restore sucess");
				} else {
					Debug.Log ("no product has been purchased");
				}
			}
		} else {
			NoInternetActive(true);
			PurchaseMenuActive(false);
		}
	}

    /// <summary>
    /// Resuming also collapses the head HUD and stops any head-destroy particles still playing.
    /// </summary>
    void OnInGamePlay(GameObject obj)
    {
        GameController.instance.GameState = GameController.State.RESUME;
        GameController.instance.UIHandler();
        CheckravanHeadAnim();
        headDestroyParticle.Stop();
    }

    void OnInGamePause(GameObject obj)
    {
		if (GameController.instance.GameState != GameController.State.GAMEWON) {
			GameController.instance.GameState = GameController.State.PAUSE;
			GameController.instance.UIHandler();
		}
    }

    void OnPlayButtonClick(GameObject obj)
    {
        // The condition comes down to checkPointOne == 0, and a missing key reads as 0. No saved
        // checkpoint starts level 1; once level 4 has stored 4, the checkpoint choice is shown
        // instead.
        if (PlayerPrefs.GetInt(ConstDATA.checkPointOne) != 4 && PlayerPrefs.GetInt(ConstDATA.checkPointOne) == 0)
        {
            StartGame(1, 1);
        }
        else
        {
            ShowSavedGameOption();
        }
    }
    /// <summary>
    /// Puts the controller into PLAY, then sets the level and multiplier. Only levels 4 and 7 load
    /// a saved checkpoint score; other levels keep whatever the label holds. Heads below the start
    /// level are then hidden.
    /// </summary>
    void StartGame(int gamelevel, int multiplier)
    {
        GameController.instance.GameState = GameController.State.PLAY;
        GameController.instance.UIHandler();
		testMode = false;
        headDestroyParticle.Stop();
        CheckravanHeadAnim();
        GameController.instance.setTimesGamePlayed();

        if (checkPointRestore.activeSelf)
        {
            checkPointRestore.SetActive(false);
        }
        _gameLevel = gamelevel;
        _multiplier = multiplier;
        if (gamelevel == 4)
        {
            _score.text = PlayerPrefs.GetInt(ConstDATA.checkPointOneScore).ToString();
        }
        else if (gamelevel == 7)
        {
            _score.text = PlayerPrefs.GetInt(ConstDATA.checkPointTwoScore).ToString();
        }
        UpdateMultiplier();
        CheckRavanDestroyedHead(gamelevel);
       
    }
    /// <summary>
    /// When a fresh start happens, the later resets leave level 1 and the default score. When the
    /// checkpoint panel is shown, the player chooses the start level later through the head
    /// buttons.
    /// </summary>
    void OnRePlayGame(GameObject obj)
    {
        if (PlayerPrefs.GetInt(ConstDATA.checkPointOne) != 4 && PlayerPrefs.GetInt(ConstDATA.checkPointOne) == 0)
        {
            StartGame(1, 1);
        }
        else
        {
            ShowSavedGameOption();
        }
        InGamePlayButtonActive(false);
        setActiveFinalScoreScreen(false);
        _score.text = ConstDATA.defaultScore;
        headDestroyParticle.Stop();
        CheckravanHeadAnim();
        ResetGameUI();
        GameController.instance.FindAndDestroyArrowOnScreen();
        Debug.Log("Caling Replay Method");
    }

    void OnSettingsClick(GameObject obj)
    {
        GameController.instance.GameState = GameController.State.SETTINGS;        
        GameController.instance.UIHandler();
        AudioManager.instance.setGUIState();
    }

    void OnStatsClick(GameObject obj)
    {
        GameController.instance.GameState = GameController.State.STATS;
        GameController.instance.UIHandler();
    }

    void OnSettingsOkButtonClick(GameObject obj)
    {
        GameController.instance.GameState = GameController.State.None;
        GameController.instance.UIHandler();
    }

	/// <summary>
	/// Shows the checkpoint choice and hides the main menu so the panel stands alone.
	/// </summary>
	void ShowSavedGameOption()
	{
		checkPointRestore.SetActive (true);
		if (PlayerPrefs.GetInt(ConstDATA.checkPointTwo) != 7) {
			checkpoint2.SetActive(true);
		} else {
			checkpoint2.SetActive(false);
		}
		MenuActive (false);
	}

	void ActivateOtherNineHead()
	{        
		active=!active;
		otherNineHead.SetActive(active);
	}

	/// <summary>
	/// Turns the Ravan dial by ravanHeadDamageRate degrees from its current angle. The dial begins
	/// at 180 (ResetGameUI, FeedbackText), so at 5 degrees per call it takes 16 calls to reach 260
	/// and 18 to reach 270. An angle of 260 or more calls LastHeadOfRavan, and 270 or more while on
	/// level 10 ends the game as a win.
	/// </summary>
	public void DoHealthDown(float percent)
	{		
		TweenRotation.Begin (ravanHeadProgressBar, 0.5f, Quaternion.Euler (0f, 0f, ravanHeadProgressBar.transform.rotation.eulerAngles.z + ravanHeadDamageRate));		
		HeadHealthCalculation ((int)ravanHeadProgressBar.transform.rotation.eulerAngles.z);	

       if(ravanHeadProgressBar.transform.rotation.eulerAngles.z >= 270 && _gameLevel == 10)
		{
		    GameController.instance.GameWonState();
		}
	}

	void HeadHealthCalculation(int angle){
        if (angle >= 260)
        {		
			GameController.instance.LastHeadOfRavan();
		}
	}

	/// <summary>
	/// Calls during WAIT are ignored, so a single cut is never handled twice. A success below level
	/// 10 advances after a 0.8 s effect; a success on level 10 shows the final message and enters
	/// the won state after 1.5 s; a failure ends the game.
	/// </summary>
	public void ChallengeForHeadCut(bool isDone)
	{
		if (GameController.instance.GameState != GameController.State.WAIT) {
			if (isDone) {
				if (_gameLevel < 10) {
					OnLevelUp ();
					PlayExpandAnimation ();
					GameController.instance.GameState = GameController.State.WAIT;
					Invoke ("RavanHeadDestroyEffect", 0.8f);
				}else{
					GameController.instance.GameState = GameController.State.WAIT;
					FeedbackMessage feedback=new FeedbackMessage(11);
					headlostText.transform.position=new Vector3(0f,0f,38f);
					headlostText.text=feedback.getFeed();
					headlostText.GetComponent <LostHead>().Play();
					Invoke("CallGameWinState",1.5f);
				}
			} else {
				
				GameController.instance.GameOverState ();
				
			}
		}
	}
	void CallGameWinState()
	{
		Debug.Log("RAM WON");
		GameController.instance.GameState=GameController.State.GAMEWON;
		GameController.instance.UIHandler();
	}

	/// <summary>
	/// Bursts particles at the current head, hides it, then moves to the next level and raises the
	/// multiplier. Example: at level 3 it hides allHeads[2], the level becomes 4, the multiplier
	/// goes up by one and the level-4 achievement is reported.
	/// </summary>
	void RavanHeadDestroyEffect()
	{
		headDestroyParticle.gameObject.SetActive (true);
		headDestroyParticle.transform.position = allHeads [_gameLevel-1].transform.position;
		headDestroyParticle.Play ();
		allHeads [_gameLevel-1].SetActive (false);
		_gameLevel++;
        _multiplier++;
		UpdateAchievement (_gameLevel);
		UpdateMultiplier ();
		Invoke ("StopRavanHeadEffect", 0.8f);
    }

	/// <summary>
	/// Levels 4, 7, 10 and 11 each report a different achievement as complete; other levels report
	/// nothing.
	/// </summary>
	void UpdateAchievement(int level)
	{
		if (level == 4) {
			ReportAchievement ("CgkI5Nea9bINEAIQBA",100);
		}
		if (level == 7) {
			ReportAchievement ("CgkI5Nea9bINEAIQDA",100);
		}
		if (level == 10) {
			ReportAchievement ("CgkI5Nea9bINEAIQDQ",100);
		}
		if (level == 11) {
			ReportAchievement ("CgkI5Nea9bINEAIQDg",100);
		}
	}

	/// <summary>
	/// Hides every head before the start level; for example, level 7 hides indexes 0 to 5.
	/// </summary>
	void CheckRavanDestroyedHead(int gameLevel)
	{
		if (gameLevel > 1) {
			for (int i=0; i<gameLevel-1; i++) {
				allHeads [i].SetActive (false);
			}
		}
	}

	/// <summary>
	/// int.Parse throws a FormatException if the label is not an integer.
	/// </summary>
	int getScore()
	{
		return int.Parse (_score.text);
	}

    /// <summary>
    /// Runs 0.8 s after the destroy effect. It raises OnLevelChange with the new level and
    /// collapses the HUD 0.7 s later. At levels 4 and 7 it saves the level and score as a
    /// checkpoint for StartGame to restore, and reports an achievement if the Ram dial is still at
    /// 0.
    /// </summary>
    void StopRavanHeadEffect()
    {       
        OnLevelChange(_gameLevel);
        Invoke("CheckravanHeadAnim", 0.7f);
        headDestroyParticle.Stop();   
        if (_gameLevel == 4 || _gameLevel == 7)
        {
            checkPointText.gameObject.SetActive(true);
			if(!isHealthRamDamage())
			{
				ReportAchievement("CgkI5Nea9bINEAIQFw",100);			
			}
        }
        if (_gameLevel == 4)
        {
            PlayerPrefs.SetInt(ConstDATA.checkPointOne, _gameLevel);			
			PlayerPrefs.SetInt(ConstDATA.checkPointOneScore, getScore());

        }
        if (_gameLevel == 7)
        {
            PlayerPrefs.SetInt(ConstDATA.checkPointTwo, _gameLevel);
	        PlayerPrefs.SetInt(ConstDATA.checkPointTwoScore, getScore());
		}
		// Reaching level 6 reports this achievement only while the weapon-cut flag is still false.
		if (_gameLevel == 6 && !isRamWeaponDamage()) {
			ReportAchievement("CgkI5Nea9bINEAIQGA",100);
		}
    }
	/// <summary>
	/// Set by other scripts through setCuttedRamWeapon and read only at level 6.
	/// </summary>
	bool isCuttedRamasWeapon=false;
	public void setCuttedRamWeapon(bool isTrue)
	{
		isCuttedRamasWeapon=isTrue;
	}
	bool isRamWeaponDamage()
	{
		return isCuttedRamasWeapon;
	}
	/// <summary>
	/// Adds to the running damage total and rotates the Ram dial to its negative. The check waits
	/// 0.6 s so the 0.5 s tween has finished. A negative z reads back as 360 minus the total, so 90
	/// degrees of damage reads 270 and ends the game.
	/// </summary>
	public void DamangeRamHealth(float percent)
    {
		if (!testMode) {
						ramHealthRotation += percent;
			
						TweenRotation.Begin (ramHealthProgressBar, 0.5f, Quaternion.Euler (0f, 0f, -ramHealthRotation));
						newDamagePlane.SetActive (true);
						Invoke ("CheckForHealthRemaining", 0.6f);
				}
    }

	void CheckForHealthRemaining()
	{
		if (ramHealthProgressBar.transform.rotation.eulerAngles.z <= 270) {			
			GameController.instance.GameOverState();
		}
	}

	/// <summary>
	/// True as soon as the Ram dial has moved at all from exactly 0 degrees.
	/// </summary>
	bool isHealthRamDamage()
	{
		if (ramHealthProgressBar.transform.rotation.eulerAngles.z == 0) {
			return false;
		}
		return true;
	}
	/// <summary>
	/// Turns the dial straight back 20 degrees in world space without a tween and without changing
	/// ramHealthRotation.
	/// </summary>
	public void GainRamHealth()
    {
        ramHealthProgressBar.transform.Rotate(Vector3.forward, +20f, Space.World);
    }

    /// <summary>
    /// Flashes the bar's color tween for one second, after which DisableEffect turns it off.
    /// </summary>
    void RamHealthDownEffect()
    {
        barObj.GetComponent<TweenColor>().enabled = true;
        Invoke("DisableEffect", 1f);
    }

    void DisableEffect()
    {
        barObj.GetComponent<TweenColor>().enabled = false;
    }

    /// <summary>
    /// Returns to level 1, raises OnLevelChange, shows every head again and tweens the dials to
    /// their starting angles: 0 for Ram and 180 for Ravan.
    /// </summary>
    public void ResetGameUI()
    {
        _gameLevel = 1;
        OnLevelChange(_gameLevel);
        RavanHeadBoost();
        ramHealthRotation = 0;        
		TweenRotation.Begin (ramHealthProgressBar, 0.5f, Quaternion.Euler (0f, 0f, ramHealthRotation));
		TweenRotation.Begin (ravanHeadProgressBar, 0.5f, Quaternion.Euler (0f, 0f, 180f));
    }

    /// <summary>
    /// Coming from the STATS state, the screen is only shown. Otherwise the stats are filled in and
    /// the scores posted; an empty or invalid combo value makes TryParse give 0.
    /// </summary>
    public void setActiveFinalScoreScreen(bool show)
    {
        GameOverScreen.SetActive(show);
        if (GameController.instance.GameState!=GameController.State.STATS && show)
        {
			GameOverStats();
			long comboMoves;
			long.TryParse (getComboMoves(), out comboMoves);
			if (isConnected())
				PostScore (long.Parse (_score.text), comboMoves);
		}
    }

	/// <summary>
	/// Filled in only in the OVER or GAMEWON states. A won game takes the head count from
	/// GameController; a lost one uses level minus one. A score equal to the stored best is saved
	/// again and labelled as new.
	/// </summary>
	void GameOverStats()
	{
		if(GameController.instance.GameState==GameController.State.OVER || GameController.instance.GameState==GameController.State.GAMEWON){
		if (GameController.instance.GameState == GameController.State.GAMEWON) {
			LabelHeadDefeated.text = GameController.instance.getHeadDefeated ().ToString ();		
		} else {
			LabelHeadDefeated.text = (_gameLevel - 1).ToString ();		
		}
		labelScore.text = _score.text;
		if (GameController.instance.getHighScore () > int.Parse (_score.text)) {		
			LabelNewHighScore.text = ConstDATA.labelHighScore;
			labelHighScore.text = GameController.instance.getHighScore ().ToString ();
		}
        else {
			GameController.instance.setHighScore (int.Parse (_score.text));
			LabelNewHighScore.text = ConstDATA.labelNewHighScore;
			labelHighScore.text = _score.text;
		}
        
      }

		// Score achievements are checked in every state and can add up; for example, 2500 reports
		// both the 500 and 2000 achievements, and a score under 10 reports its own.
		int currScore = int.Parse (_score.text);
		if (currScore < 10) {
			ReportAchievement("CgkI5Nea9bINEAIQFQ",100);
		}
		if (currScore >= 500) {
			ReportAchievement("CgkI5Nea9bINEAIQBQ",100);
		}
		if (currScore >= 2000) {
			ReportAchievement("CgkI5Nea9bINEAIQDw",100);
		}
		if (currScore >= 4000) {	
			ReportAchievement("CgkI5Nea9bINEAIQEA",100);
		}
	}

    /// <summary>
    /// Also moves the Ravan health group back to its first reference point.
    /// </summary>
    void RavanHeadBoost()
    {
        for (int i = 0; i < allHeads.Length; i++)
        {
            allHeads[i].SetActive(true);
        }
        raavanHealth.transform.position = referenceObj[0].transform.position;
    }

    public void MenuActive(bool show)
    {
        play_btn.gameObject.SetActive(show);
        settings_btn.gameObject.SetActive(show);
        stats_btn.gameObject.SetActive(show);
		menu_btnaround_texture.SetActive (show);
		achievment.gameObject.SetActive(show);
		leaderboard.gameObject.SetActive(show);
		// Once the ads-removed flag is "yes", the remove-ads button stays hidden whatever show is.
		if(PlayerPrefs.GetString(ConstDATA.isAddRemoved)=="yes")
		{
			removeAdd.gameObject.SetActive(false);
		}
		else
		{removeAdd.gameObject.SetActive(show);}
		menuActiveEffects.SetActive (show);
    }

	/// <summary>
	/// The main menu is hidden when opening and when closing, so callers that close the panel must
	/// show the menu again themselves.
	/// </summary>
	private void PurchaseMenuActive(bool show)
	{
		removeAdsObject.SetActive(show);
		MenuActive(false);
	}

	private void NoInternetActive(bool show)
	{
		noInternet.SetActive (show);
	}

	/// <summary>
	/// Queries only the full-version product; the reply goes to the same
	/// queryInventorySucceededEvent handler.
	/// </summary>
	void UpdatePriceList(){
		string[] skus = { "full_version"};		
		GoogleIAB.queryInventory (skus);
	}

    public void HealthActive(bool show)
    {
        health.SetActive(show);
        raavanHealth.SetActive(show);
        ramHealthBack.SetActive(show);
        ramHealthProgressBar.SetActive(show);
        _score.gameObject.SetActive(show);
        multiplier.gameObject.SetActive(show);
        scoreLogo.SetActive(show);
        scoreBase.SetActive (show);
		ramEffect.SetActive (show);
		ravanEffect.SetActive (show);
		// Showing the HUD also resets the score label to its default, so the previous run's score
		// is cleared.
		if(show)
			_score.text=ConstDATA.defaultScore;

    }

    public void SplashActive(bool show)
    {
        splashLogo.SetActive(show);
        tapToContinue.SetActive(show);

		menuActiveEffects.SetActive (show);
    }

    public void InGamePauseButtonActive(bool show)
    {
        ingame_pausebtn.gameObject.SetActive(show);
    }

    public void InGamePlayButtonActive(bool show)
    {
        pause_menu.SetActive(show);
    }

    /// <summary>
    /// Adds the current multiplier; for example, a score of 12 with multiplier 3 becomes 15.
    /// </summary>
    public void setScore()
    {
        _scoreCalculate = int.Parse(_score.text); 
        _score.text = (_scoreCalculate + _multiplier).ToString();
        UpdateMultiplier();
    }

    void UpdateMultiplier()
    {
        multiplier.text = "X " + _multiplier;
    }
    /// <summary>
    /// Must be started with StartCoroutine. Totals of 4 or more show a combo label at once and add
    /// the total to the score after one second; totals of 3 or less do nothing.
    /// </summary>
    public IEnumerator AddBonusScore(int total)
    {
		if (total > 3) {
			InstantiateComboTransform(total.ToString());
		}

       yield return new WaitForSeconds(1f);
		if (total > 3) {
			_scoreCalculate = int.Parse (_score.text);
			_score.text = (_scoreCalculate + total).ToString ();
		}
    }
	/// <summary>
	/// The copy is parented under ComboHold, and Update moves it toward the score while
	/// isScoreAddup is set; the combo count is also checked against the stored best.
	/// </summary>
	void InstantiateComboTransform(string comboScore)
	{
		comboTransformObj = Instantiate (comboTransform) as GameObject;
		comboTransformObj.transform.parent = ComboHold.transform;
		comboTransformObj.GetComponent<ComboDisplay> ().PlayAnimation ();		
		comboTransformObj.GetComponent<UILabel>().text = comboScore;
		setComboMoves (comboScore);
	}

	/// <summary>
	/// PlayerPrefs holds the best combo as a string and returns an empty string until the first one
	/// is saved. After that, only a larger value replaces it; int.Parse needs both values to be
	/// integers.
	/// </summary>
	void setComboMoves(string bestMove)
	{
		if (PlayerPrefs.GetString(ConstDATA.comboMovesVar) == string.Empty) {
			PlayerPrefs.SetString(ConstDATA.comboMovesVar, bestMove);
		} else {
			int comboTotal=int.Parse(PlayerPrefs.GetString(ConstDATA.comboMovesVar));
					if(comboTotal<int.Parse(bestMove)){
					PlayerPrefs.SetString(ConstDATA.comboMovesVar, bestMove);
					}
		}
	}

	public string getComboMoves()
	{
		return PlayerPrefs.GetString(ConstDATA.comboMovesVar);
	}

    /// <summary>
    /// Runs before RavanHeadDestroyEffect raises the level, so _gameLevel is still the head just
    /// cut. From head 3 on, each cut makes Ravan's fire 0.5 s shorter.
    /// </summary>
    void OnLevelUp()
    {      
        if (_gameLevel > 2)
        {
            GameController.instance.ravanFireDuration -= 0.5f;
        }
        Invoke("FeedbackText", 1.5f);
    }
    /// <summary>
    /// Runs 1.5 s after OnLevelUp, which is after the level increment at 0.8 s, so the message uses
    /// the new level. Setting PLAY ends the WAIT state, and the Ravan dial goes back to 180 for the
    /// new head.
    /// </summary>
    void FeedbackText()
    {
        FeedbackMessage feedback=new FeedbackMessage(_gameLevel);
        headlostText.transform.position=new Vector3(0f,0f,38f);
        headlostText.text=feedback.getFeed();
        headlostText.GetComponent <LostHead>().Play();
        isNewLevel = true;
        GameController.instance.GameState=GameController.State.PLAY;
        TweenRotation.Begin (ravanHeadProgressBar, 0.5f, Quaternion.Euler (0f, 0f, 180f));
    }

    public void SettingsActive(bool show)
    {
        settingsScreenContents.SetActive(show);
    }

    public void StatsScreenActive(bool show)
    {
        statsScreen.SetActive(show);
        setStatsData();
    }
	/// <summary>
	/// A non-zero slash count shows a floating "+N" message. A count of 10 or more counts as one
	/// combo, and the 1st, 5th and 20th combos each report an achievement. Setting slashes to 0
	/// changes only the local copy.
	/// </summary>
	public void setFeedbackMessage(){
				//Feedback Message & Calculation
				int slashes = GameController.instance.getCounter ();
				if (GameController.instance.getCounter () != 0) {
						FlyText.instance.Play ();
						feedbackMsg.text = "+" + GameController.instance.getCounter () + " " + ConstDATA.slashTextDisplay;
						feedbackMsg.gameObject.transform.localPosition = new Vector3 (0f, 0f, 0f);
				}
				if (slashes >= 10) {
						slashes = 0;
						comboTimes++;
						if(comboTimes==1){
						ReportAchievement("CgkI5Nea9bINEAIQBg",100);
						}
					if(comboTimes==5){
						ReportAchievement("CgkI5Nea9bINEAIQEQ",100);
					}
						if(comboTimes==20){
						ReportAchievement("CgkI5Nea9bINEAIQEg",100);
						}
				}
		}
	/// <summary>
	/// Counts combos for as long as this component lives; it is not saved and ResetGameUI does not
	/// clear it.
	/// </summary>
	int comboTimes=0;
	public void ArrangeHUD()
	{
		// Both HUD groups and the nine-head panel are moved to the top and bottom reference
		// points, which follow the screen layout.
		tempRavanHUDObj.transform.position = refObjTop.transform.position;
		tempRamHUD.transform.position = refObjBottom.transform.position;
        otherNineHead.transform.position = refObjTop.transform.position;
	}

	public void ArrangeSocialButton()
	{
		// Only the x position follows the top reference; y and z stay as they are.
		tempSocialButton.transform.position = new Vector3(refObjTop.transform.position.x,tempSocialButton.transform.position.y,tempSocialButton.transform.position.z);
	}
		
	/// <summary>
	/// Each call creates a new copy of the texture at the hit point; nothing here destroys it.
	/// </summary>
	public void PlayerDamageTexture(Vector3 area)
	{
		GameObject boomObj = Instantiate (boomTexture) as GameObject;
		boomObj.transform.position = area;
	}

	void setStatsData()
	{
		bestScore.text = GameController.instance.getHighScore().ToString();
		bestComboMoves.text = getComboMoves();
		maximumHeadDefeated.text = GameController.instance.getHeadDefeated().ToString();
		totalGamesPlayed.text = GameController.instance.getTimesGamePlayed().ToString();
	}

	/// <summary>
	/// Shows the win screen and starts the fireworks one after another. After 4 s the final score
	/// screen appears and the fireworks stop.
	/// </summary>
	public void GameWonActive(bool show)
	{
		gamewonObject.SetActive (show);
		if (show) {
						StartCoroutine (activateFirework ());
						Invoke ("GameWonOperation", 4f);
				}
	}
	void GameWonOperation()
	{
		setActiveFinalScoreScreen (true);
		StopFireWork ();
	}
	/// <summary>
	/// Starts each firework 0.3 s after the one before; five fireworks start at 0, 0.3, 0.6, 0.9
	/// and 1.2 s.
	/// </summary>
	IEnumerator activateFirework()
	{
		for (int i=0; i<firework.Length; i++) {
						firework [i].gameObject.SetActive (true);
						firework [i].Play ();
			
						yield return new WaitForSeconds (0.3f);
				
		}
	}
	void StopFireWork()
	{
		for (int i=0; i<firework.Length; i++) {
			firework [i].Stop();
			firework [i].gameObject.SetActive (false);
		}
	}
	public void CreditsActive(bool show)
	{
		creditsObject.SetActive (show);		
				creditsBackButton.gameObject.SetActive (show);
		  
	}

	public void SkipActive(bool show)
    {
        skipButton.gameObject.SetActive (show);
        storyBack.SetActive (show);
    }

    void ChangeBackgroundColor()
    {
        GameController.instance.ChangeColorLevel(1);
    }

    public void LearningActive(bool show){
        gameLearningObject.SetActive (show);
    }
    #region Social Networking
   

	/// <summary>
	/// Posts the score and the best combo to two separate leaderboards. When not signed in, it only
	/// tries to sign in and this score is not posted.
	/// </summary>
	void PostScore(long postScore,long comboMove)
	{
		
		if (Social.localUser.authenticated && isConnected ()) {		
			Social.ReportScore (postScore,"CgkI5Nea9bINEAIQAg", (bool success) => {
				if (success) {
					Debug.Log ("score is posted "+postScore+" Satus  " + success);
				}
			});
			Social.ReportScore (comboMove, "CgkI5Nea9bINEAIQCA", (bool success) => {
				if (success) {
					Debug.Log ("Combo moves posted "+postScore+" Satus  " + success);
				}
			});
		} else {
			Social.localUser.Authenticate ((bool success) => {
				Debug.Log("Authenticated From Post Score"+success);
			});
		}
	}

	public void reportAchievement(string id,float val)
	{
		
	}

    /// <summary>
    /// Offline calls report nothing and the progress is not kept. A progress of 100 marks the
    /// achievement as complete.
    /// </summary>
    public static void ReportAchievement(string achieveId,double progress)
    {
		if (isConnected()) {
            Social.ReportProgress(achieveId, progress, (bool success) => {
                Debug.Log("Achievement Reported " + success);
            });

        }
		
    }	

    #endregion
}
