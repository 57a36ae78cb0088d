/*
 * Runs the screen flow and weapon spawning for the scene, and other scripts reach it through the
 * static instance. UIHandler is the state machine: callers set GameState and then call UIHandler,
 * which switches UIManager panels, music, background look and interstitial ads, and in some states
 * changes state again and calls itself. During PLAY a repeating Fire call steps through a 12-step
 * pattern in SponingMachine, which turns the step and the game level into timed or bunched calls
 * to Weapons and OppWeapons; these take pooled objects from ObjectPool and place them at the spawn
 * points. Update turns touches into story, tip and splash advances. Game over and game won clear
 * tagged objects and show the final score after three seconds. PlayerPrefs keep the first-run
 * flag, ad removal, full version, high score, heads defeated and games played.
 */
using System.Collections;
using System.Collections.Generic;


using UnityEngine;
/// <summary>
/// Start assigns instance, so other scripts can reach this controller through it only after Start
/// has run, and a second copy in the scene would replace it.
/// </summary>
public class GameController : MonoBehaviour {

    /// <summary>
    /// States read by UIHandler and Update. None is the main menu, NEWGAME the story pages and TIPS
    /// the tip screens. WAIT makes no UI changes, and RESUME switches straight back to PLAY once
    /// UIHandler handles it.
    /// </summary>
    public enum State {
        None,NEWGAME,TIPS,PLAY, OVER,CREDITS,SETTINGS,GAMEWON,PAUSE,RESUME,STATS,WAIT,SPLASH,LEARN
    };
    /// <summary>
    /// Setting this alone changes only the per-frame checks in Update and the gate in Fire. The
    /// screens change only when UIHandler runs afterwards.
    /// </summary>
    public State GameState;
    public static GameController instance;
    public Camera GUICamera;
    public Camera UICamera;
    /// <summary>
    /// Set by GameOver and GameWonState. The next StartArrow sees it, resets the game UI and clears
    /// it.
    /// </summary>
    public bool gameOverBool;
    public bool isThisFinish;
    public bool isPreviousParticleRunning;

    public GameObject Head;
    /// <summary>
    /// False sends the next PLAY through the tip screens first. True makes PLAY start the firing
    /// pattern at once.
    /// </summary>
    public bool showTips;
    public GameObject BackImage;
    /// <summary>
    /// Number of pieces SplitWeapons spawns for each split. They are placed 3 units apart along x.
    /// </summary>
    public int SplitValue = 3;
    public float weaponSpeed = 12;
    public float ravanFireDuration = 3;

    /// <summary>
    /// Story page that ChangeLoadImage shows next, from 1 to 4. A value of 5 means the story is
    /// done. The None case of UIHandler sets it back to 1.
    /// </summary>
    private int _pageLoad = 1;
    private GameObject msgObj;
    public GameObject midObject;
    public GameObject gameover;
    public GameObject particle;
    public GameObject sclicer;
    public GameObject trail;

    public SpriteRenderer backObj;
    public SpriteRenderer gamePlayObj;
    public Sprite backObjSprite;
    public Sprite gamePlayObjectSprite;
    public GameObject shaddowObj;
    public GameObject UIBackPlane;
    public GameObject newdamagePlane;
    /// <summary>
    /// Indexed by _pageLoad - 1, so its four entries match story pages 1 to 4.
    /// </summary>
    public Sprite[] gameStorySprite = new Sprite[4];

    /// <summary>
    /// Spawn points for Ravan's weapons. BunchOfWeapons and TimedWeapons index it up to 11, so it
    /// needs at least 12 entries. SponingPositionChange reads testOppPositionObj with the same
    /// index, so that array must be at least as long.
    /// </summary>
    public GameObject[] testPositionObj;
    public GameObject[] testOppPositionObj;
    float pos;
    /// <summary>
    /// Current step of the Fire pattern. FireRavanWeapon sets it to 1.
    /// </summary>
    private int counter;
    /// <summary>
    /// Number of the tip screen on show, used in the texture names Tip1 to Tip3. It is 0 before the
    /// first tip.
    /// </summary>
    int tipsCount;


    /// <summary>
    /// Running count kept by setCounter. Each UIHandler call resets it.
    /// </summary>
    public int inc;
    /// <summary>
    /// Turns the level from getWeaponSpeedLevel into the ramSpeed that Weapons assigns.
    /// </summary>
    private WeaponSpeed speed;
    public GameObject storyObject;

    public GameObject tutorialObject;
    private bool organicUsed;
    /// <summary>
    /// True while one introductory weapon is out. It blocks further intro spawns until
    /// IntroDuctoryModeOver runs.
    /// </summary>
    private bool isIntroductoryUse = false;
    /// <summary>
    /// Next spawn point for BunchOfWeapons. It wraps from 12 back to 0 and carries over between
    /// calls, so successive bunches move across all points.
    /// </summary>
    private int indexCounter = 0;


    // Use this for initialization
    void Start() {
        
        // SPLASH comes first, so the UIHandler call below shows the splash panel and starts the
        // menu music.
        GameState = State.SPLASH;
        instance = this;
        speed = new WeaponSpeed();
        UIHandler();
        // The UI planes are sized from the UI camera only here, so they are not resized after
        // Start.
        UIBackgroundScale();
        
        // On the first run showTips stays false, so the first game starts with the tips screens.
        ChangeToNewGame();
        
    }

    /// <summary>
    /// Requests an interstitial so that a later ShowFullScreenAdd has one ready. UIHandler calls it
    /// on entering PLAY and SPLASH, and right after showing an ad in OVER and PAUSE.
    /// </summary>
    void getInterstitial() {
        AdMobInvoke.instance.GetFullInterstitialAd();
    }

    void ShowFullScreenAdd() {
        AdMobInvoke.instance.ShowFullInterstitialAd();
    }

    /// <summary>
    /// Unity calls this with true when the app goes to the background and with false when it
    /// returns. In both cases a game in PLAY moves to PAUSE with the play button shown, menu music
    /// and a dimmed background. UIHandler is not called here, so no ad is shown.
    /// </summary>
    void OnApplicationPause(bool paused) {
        if (paused) {
            if (GameState == State.PLAY) {
                GameState = State.PAUSE;
                UIManager.instance.InGamePauseButtonActive(false);

                UIManager.instance.InGamePlayButtonActive(true);
                AudioManager.instance.GameSound = AudioManager.Sound.Menu;
                AudioManager.instance.PlaySound();
                ChangeColorLevel(1);
            }
        }
        else {
            if (GameState == State.PLAY) {
                GameState = State.PAUSE;
                UIManager.instance.InGamePauseButtonActive(false);

                UIManager.instance.InGamePlayButtonActive(true);
                AudioManager.instance.GameSound = AudioManager.Sound.Menu;
                AudioManager.instance.PlaySound();
                ChangeColorLevel(1);
            }
        }
    }

    /// <summary>
    /// The first-launch flag is written only once; only later runs skip the tips.
    /// </summary>
    void ChangeToNewGame() {
        // GetString returns its default, not yes, when the key is missing, so a fresh install
        // takes this branch and writes the flag.
        if (PlayerPrefs.GetString(ConstDATA.isFirstTimeGame) != "yes") {
            showTips = false;
            PlayerPrefs.SetString(ConstDATA.isFirstTimeGame, "yes");
        } else {
            showTips = true;
        }
    }

    /// <summary>
    /// Maps a game level to a speed level for WeaponSpeed. Levels pair up: 1 gives 1, 2 and 3 give
    /// 2, up to 10, which gives 6. Any level outside 1 to 10 gives 0. For example, level 5 gives 3.
    /// </summary>
    int getWeaponSpeedLevel(int gameLevel) {
        switch (gameLevel) {
            case 1:
                return 1;
            case 2:
            case 3:
                return 2;
            case 4:
            case 5:
                return 3;
            case 6:
            case 7:
                return 4;
            case 8:
            case 9:
                return 5;
            case 10:
                return 6;
            default:
                return 0;
        }

    }

    /// <summary>
    /// Turns one Fire step (which, 1 to 12) and the game level (headNumber) into spawns.
    /// BunchOfWeapons fires Ravan weapons at successive points plus Ram arrows at random opposing
    /// points. TimedWeapons fires weapons one after another with a delay. Any step outside 1 to 12
    /// spawns nothing.
    /// </summary>
    void SponingMachine(int which, int headNumber) {
        switch (which) {
            case 1:
                StartCoroutine(TimedWeapons(headNumber, 0.3f));
                break;
            case 2:
            case 3:
                // Level 2 gives BunchOfWeapons(3, 1): three Ravan weapons and one Ram arrow. Level
                // 6 and above give five Ravan weapons and no Ram arrow.
                if (headNumber < 6) {
                    BunchOfWeapons(headNumber + 1, 1);
                } else {
                    BunchOfWeapons(5, 0);
                }

                break;
            case 4:
                BunchOfWeapons(0, 1);
                break;
            case 5:
                if (headNumber < 6) {
                    BunchOfWeapons(1 + headNumber, 1);
                } else {
                    BunchOfWeapons(7, 1);
                }

                break;
            case 6:
            case 7:
                // Seven weapons 0.4 s apart take 2.8 s, which fits inside the default 3 s Fire
                // interval.
                StartCoroutine(TimedWeapons(7, 0.4f));
                BunchOfWeapons(0, 1);
                break;
            case 8:
            case 9:
                // Level 3 gives six Ravan weapons. From level 4 on the count stays at 7.
                if (headNumber < 4) {
                    BunchOfWeapons(3 + headNumber, 1);
                } else {
                    BunchOfWeapons(7, 1);
                }

                break;
            case 10:
                StartCoroutine(TimedWeapons(4, 0.3f));
                BunchOfWeapons(1, 1);
                break;
            case 11:
                if (headNumber < 4) {
                    BunchOfWeapons(3 + headNumber, 1);
                } else {
                    BunchOfWeapons(7, 1);
                }
                break;
            case 12:
                BunchOfWeapons(headNumber, 1);
                break;
        }

    }

    /// <summary>
    /// Overwrites the stored value without comparing it to the old one.
    /// </summary>
    public void setHighScore(int score) {
        PlayerPrefs.SetInt(ConstDATA.scoreSaveVar, score);
    }

    /// <summary>
    /// Returns 0 when no score has been saved.
    /// </summary>
    public int getHighScore() {
        return PlayerPrefs.GetInt(ConstDATA.scoreSaveVar);
    }

    /// <summary>
    /// Starts the repeating fire pattern. If the last game ended, it also resets the game UI and
    /// clears gameOverBool.
    /// </summary>
    private void StartArrow() {
        FireRavanWeapon();
        if (gameOverBool) {
            ResetGame();
        }
    }

    /// <summary>
    /// Shows an interstitial unless the ad-removal flag is set to yes.
    /// </summary>
    public void ShowAds() {
        if(PlayerPrefs.GetString(ConstDATA.isAddRemoved) != "yes") {
            ShowFullScreenAdd();
        }
    }

    /// <summary>
    /// Applies the screen setup for the current GameState. Some cases change GameState and call
    /// UIHandler again, so one call can pass through two states. It ends by clearing inc.
    /// </summary>
    public void UIHandler() {
        switch (GameState) {
            case State.None:
                UIManager.instance.SkipActive(false);
                
                UIManager.instance.CreditsActive(false);
                UIManager.instance.GameWonActive(false);
                UIManager.instance.StatsScreenActive(false);
                UIManager.instance.setActiveFinalScoreScreen(false);
                UIManager.instance.SplashActive(false);
                UIManager.instance.SettingsActive(false);
                UIManager.instance.InGamePlayButtonActive(false);
                UIManager.instance.InGamePauseButtonActive(false);
                UIManager.instance.HealthActive(false);
                UIManager.instance.MenuActive(true);

                // On the menu the story background is shown at full colour and the shadow is
                // hidden.
                ChangeAppearance();
                ChangeColorLevel(2);
                _pageLoad = 1;
                if (PlayerPrefs.GetString(ConstDATA.isAddRemoved) != "yes") {
                    Debug.Log("Show Ads");
                    ShowFullScreenAdd();
                }
                break;
            case State.NEWGAME:
                UIManager.instance.SkipActive(true);
                UIManager.instance.MenuActive(false);
                UIManager.instance.SettingsActive(false);
                ChangeLoadImage();
                AudioManager.instance.GameSound = AudioManager.Sound.Menu;
                AudioManager.instance.PlaySound();
                ChangeColorLevel(2);
                break;
            // Requests an ad early so that one is ready for the pause or game-over screens.
            case State.PLAY:
                getInterstitial();
                UIManager.instance.GameWonActive(false);
                UIManager.instance.setActiveFinalScoreScreen(false);
                UIManager.instance.MenuActive(false);
                UIManager.instance.HealthActive(true);
                UIManager.instance.InGamePlayButtonActive(false);
                UIManager.instance.InGamePauseButtonActive(true);

                ChangeAppearance();
                // After the tips, or on runs after the first, firing starts at once.
                if (showTips) {
                    StartArrow();
                    ChangeAppearance();
                } else {
                    // The nested UIHandler call shows the first tip. This case then goes on to set
                    // in-game music, arrange the HUD and restore full colour, even though
                    // GameState is now TIPS.
                    GameState = State.TIPS;
                    UIHandler();
                }
                AudioManager.instance.GameSound = AudioManager.Sound.InGame;
                AudioManager.instance.PlaySound();
                UIManager.instance.ArrangeHUD();
                ChangeColorLevel(2);
                break;
            case State.OVER:
                UIManager.instance.InGamePlayButtonActive(false);
                UIManager.instance.InGamePauseButtonActive(false);
                UIManager.instance.HealthActive(false);
                ChangeColorLevel(1);
                // Shows the loaded interstitial and then requests the next one.
                if (PlayerPrefs.GetString(ConstDATA.isAddRemoved) != "yes") {
                    Debug.Log("Show Ads");
                    ShowFullScreenAdd();
                    getInterstitial();
                }
                break;
            case State.SETTINGS:
                UIManager.instance.MenuActive(false);
                UIManager.instance.SettingsActive(true);
                ChangeColorLevel(1);
                break;
            case State.GAMEWON:
                // Records all ten heads as defeated when the stored best is lower.
                setHeadDefeated(10);
                ChangeColorLevel(1);
                UIManager.instance.GameWonActive(true);
                ChangeAppearance();
                // The won achievement is reported only when the full-version flag is set.
                if (isFullVersionGame()) {
                    UIManager.ReportAchievement("ACHIEVEMENT_ID_GAME_WON",10f);
                }
                break;
            case State.TIPS:
                // Each UIHandler call in TIPS moves to the next tip. Update also calls ShowAllTips
                // on each new touch.
                ShowAllTips();
                break;
            case State.CREDITS:
                UIManager.instance.SettingsActive(false);
                UIManager.instance.CreditsActive(true);
                ChangeColorLevel(1);
                break;
            case State.STATS:
                UIManager.instance.MenuActive(false);
                UIManager.instance.StatsScreenActive(true);
                ChangeColorLevel(1);
                break;
            case State.PAUSE:
                Debug.Log("pause");
                UIManager.instance.InGamePauseButtonActive(false);
                UIManager.instance.InGamePlayButtonActive(true);
                AudioManager.instance.GameSound = AudioManager.Sound.Menu;
                AudioManager.instance.PlaySound();
                ChangeColorLevel(1);
                if (PlayerPrefs.GetString(ConstDATA.isAddRemoved) != "yes") {
                    Debug.Log("Show Ads");
                    ShowFullScreenAdd();
                    getInterstitial();
                }
                break;
            case State.RESUME:
                Debug.Log("resume");
                UIManager.instance.InGamePauseButtonActive(true);
                UIManager.instance.InGamePlayButtonActive(false);
                // Sets PLAY directly without calling UIHandler again. The repeating Fire call
                // keeps running but skips its work while paused, so the pattern carries on from
                // its current step.
                GameState = State.PLAY;
                AudioManager.instance.GameSound = AudioManager.Sound.InGame;
                AudioManager.instance.PlaySound();
                ChangeColorLevel(2);
                break;
            // Leaves every panel as it is. Only inc is cleared below.
            case State.WAIT:
                break;
            case State.SPLASH:
                UIManager.instance.MenuActive(false);
                UIManager.instance.HealthActive(false);
                UIManager.instance.SplashActive(true);
                ChangeAppearance();
                getInterstitial();
                AudioManager.instance.GameSound = AudioManager.Sound.Menu;
                AudioManager.instance.PlaySound();

                break;
            case State.LEARN:
                UIManager.instance.SettingsActive(false);
                UIManager.instance.LearningActive(true);
                ChangeColorLevel(1);

                break;
        }
        // Each state change starts the counter used by setCounter and getCounter from zero.
        inc = 0;
    }

    /// <summary>
    /// Index 1 shows the gameplay sprite and hides the story background. Index 2 does the opposite.
    /// The activeSelf checks skip SetActive calls that would change nothing.
    /// </summary>
    void BackgroundVisible(int index) {
        switch (index) {
            case 1:
                if (backObj.gameObject.activeSelf) {
                    backObj.gameObject.SetActive(false);
                }
                if (!gamePlayObj.gameObject.activeSelf) {
                    gamePlayObj.gameObject.SetActive(true);
                }
                break;
            case 2:
                if (!backObj.gameObject.activeSelf) {
                    backObj.gameObject.SetActive(true);
                }
                if (gamePlayObj.gameObject.activeSelf) {
                    gamePlayObj.gameObject.SetActive(false);
                }
                break;
        }
    }

    /// <summary>
    /// Picks the background for the current GameState. Menu-like states use the story background,
    /// while play, pause and over use the gameplay sprite. TIPS and GAMEWON swap the texture on the
    /// story background. Any other state keeps its look, but the spawn points are repositioned on
    /// every call.
    /// </summary>
    void ChangeAppearance() {
        if (GameState == State.None || GameState==State.CREDITS || GameState==State.SETTINGS || GameState==State.SPLASH) {
            BackgroundVisible(2);
        } else if (GameState == State.PLAY || GameState == State.PAUSE || GameState == State.OVER) {
            BackgroundVisible(1);
            gamePlayObj.sprite = gamePlayObjectSprite;
        } else if (GameState == State.TIPS) {
            // Loads the texture from Resources by building its path from tipsCount. For example,
            // tipsCount 2 loads Images/Backgrounds/Tips/Tip2.
            backObj.renderer.material.mainTexture = Resources.Load("Images/Backgrounds/Tips/Tip" + tipsCount) as Texture2D;
        } else if (GameState == State.GAMEWON) {
            backObj.renderer.material.mainTexture = Resources.Load("Images/Backgrounds/Ravan_death") as Texture2D;
        } else if (GameState == State.NEWGAME) {
            BackgroundVisible(1);
        }
              SponingPositionChange(-14.87f, 2.6f);
    }

   
    
    /// <summary>
    /// Choice 1 dims the story background to 50 percent grey and shows the shadow overlay, except
    /// on the menu. Choice 2 restores full colour on both backgrounds and hides the shadow. Any
    /// other choice does nothing.
    /// </summary>
    public void ChangeColorLevel(int choice) {
        switch (choice) {
            case 1:
                backObj.color = new Color(.5f, .5f, .5f, 1);
                if (GameState != State.None) {
                    shaddowObj.SetActive(true);
                }

                break;
            case 2:
                backObj.color = new Color(1, 1, 1, 1);
                gamePlayObj.color = new Color(1, 1, 1, 1);
                if (shaddowObj.activeSelf) {
                    shaddowObj.SetActive(false);
                }
                break;
        }
    }

    /// <summary>
    /// Plays a timed tip. It spawns one weapon at point 5, invokes HandAnim after 0.8 s, removes
    /// the arrow's tip display after 1 s and starts PLAY after 2 s. Weapons spawns only while
    /// GameState is PLAY, so the spawn happens only in that state.
    /// </summary>
    void AnimatedTips() {
        ChangeAppearance();
        Weapons(5);
        Invoke("HandAnim", 0.8f);
        Invoke("DestroyObject", 1f);
        Invoke("ChangeState", 2);
    }
    /// <summary>
    /// GameObject.Find returns only active objects, so nothing happens once the arrow is gone.
    /// </summary>
    void DestroyObject() {
        GameObject arrow = GameObject.Find(ConstDATA.RavanArrow1);
        if (arrow != null) {
            arrow.GetComponent<MoveObject>().DestroyTips();
        }
    }

    /// <summary>
    /// Marks the tips as seen, so this PLAY goes straight to firing.
    /// </summary>
    void ChangeState() {
        showTips = true;
        GameState = State.PLAY;
        UIHandler();
    }

    private void ResetGame() {

        UIManager.instance.ResetGameUI();
        gameOverBool = false;

    }


    /// <summary>
    /// Places a hit effect at place, chosen by the weapon's name or label. Names are listed with
    /// and without (Clone), since Unity adds that suffix to copies made by Instantiate. An unknown
    /// name spawns nothing.
    /// </summary>
    public void CollisionEffect(Vector3 place, string whichWeapon) {

        switch (whichWeapon) {
            case "RavanArrow_1":
            case "RavanArrow_1(Clone)":
                // After one of these arrow effects has spawned, no other arrow effect spawns until
                // it ends: AnimationFinish clears isPreviousParticleRunning.
                if (!isPreviousParticleRunning) {
                    // This effect is created with Instantiate, while the others are taken from
                    // ObjectPool.
                    Instantiate(particle, place, Quaternion.identity);
                    isPreviousParticleRunning = true;
                }
                break;
            case "RavanArrow_2":
            case "RavanArrow_2(Clone)":
                if (!isPreviousParticleRunning) {
                    
                    GameObject swordEffect = ObjectPool.instance.GetObjectForType("SwordEffect", false);
                    swordEffect.transform.position = place;
                    isPreviousParticleRunning = true;
                }
                break;
            case "Splitting":
                GameObject splitterEffect = ObjectPool.instance.GetObjectForType("Splitter_seq", false);
                splitterEffect.transform.position = place;
                break;
            case "special":

                GameObject maceObject = ObjectPool.instance.GetObjectForType("maceEffect", false);
                maceObject.transform.position = place;
                break;
            case "organic":
                GameObject organicEffect = ObjectPool.instance.GetObjectForType("organic_up", false);
                organicEffect.transform.position = place;
                break;
            case "RavanArrow_4":
            case "RavanArrow_4(Clone)":
                // This case reads the flag but does not set it, so wrong-cut effects never block
                // one another or the arrow effects.
                if (!isPreviousParticleRunning) {
                    GameObject wrongCut = ObjectPool.instance.GetObjectForType("WrongCut", false);
                    wrongCut.transform.position = place;
                }
                break;
            case "tri":
                GameObject triEffect = ObjectPool.instance.GetObjectForType("trishul_seq", false);
                triEffect.transform.position = place;
                break;
            case "chakra":
                GameObject chakraEffect = ObjectPool.instance.GetObjectForType("ChakraEffect", false);
                chakraEffect.transform.position = place;
                break;

        }
    }

    /// <summary>
    /// Moves the story on one page. With _pageLoad at 1, page 1 and sprite 0 are shown and
    /// _pageLoad becomes 2. After page 4, _pageLoad is 5, and the next tap goes to the main menu.
    /// </summary>
    void ChangeLoadImage() {

        if (_pageLoad == 5) {
            GameState = State.None;
            UIHandler();
            ChangeAppearance();
        } else {
            GameStory.instance.NextStory(_pageLoad);
            gamePlayObj.sprite = gameStorySprite[_pageLoad - 1];
            _pageLoad++;
            ChangeAppearance();
        }
    }

    /// <summary>
    /// Shows tips 1 to 3 on successive calls. The call after tip 3 marks the tips as seen and
    /// enters PLAY, which starts firing.
    /// </summary>
    void ShowAllTips() {
        if (tipsCount == 3) {
            showTips = true;
            GameState = State.PLAY;
            UIHandler();
        } else {
            tipsCount++;
            ChangeAppearance();
        }
    }

    /// <summary>
    /// Enabling TweenColor starts the logo's fade. An interstitial is shown unless ads are removed.
    /// </summary>
    void HideSplashLogo(GameObject obj) {
        obj.GetComponent<TweenColor>().enabled = true;
        if (PlayerPrefs.GetString(ConstDATA.isAddRemoved) != "yes") {
            ShowFullScreenAdd();
        }
    }

    /// <summary>
    /// Opens the main menu. None of the code shown here calls it, so the splash screen is left from
    /// elsewhere.
    /// </summary>
    public void ChangeStateAfterLogo() {
        GameState = State.None;
        UIHandler();
    }

    // Update is called once per frame
    void Update() {
        // Story taps count only while storyObject has no TypewriterEffect component, so a tap
        // cannot skip a page that is still being typed.
        if (GameState == State.NEWGAME) {
            if (!storyObject.GetComponent<TypewriterEffect>()) {
                if (Input.touchCount > 0) {
                    if (Input.GetTouch(0).phase == TouchPhase.Began) {
                        ChangeLoadImage();
                    }
                }
            }
        }

        if (GameState == State.TIPS) {
            if (Input.touchCount > 0) {
                // Only the first frame of a touch counts, so holding a finger down advances only
                // one tip.
                if (Input.GetTouch(0).phase == TouchPhase.Began) {
                    ShowAllTips();
                }
            }
        }
        if(GameState==State.SPLASH) {
            if (Input.touchCount > 0) {
                if(Input.GetTouch(0).phase == TouchPhase.Began) {
                    HideSplashLogo(UIManager.instance.splashLogo);
                }
            }
        }
        if (GameState == State.None) {
            // Escape, which the Android back button also sends, quits the app, but only from the
            // main menu.
            if (Input.GetKeyDown(KeyCode.Escape)) {
                Application.Quit();
            }
        }
        // Outside the editor, the slicer and its trail are active only while the first touch is
        // moving, so a tap without a drag cuts nothing.
        if (!Application.isEditor) {
            if (Input.touchCount > 0) {
                if (Input.GetTouch(0).phase == TouchPhase.Moved) {
                    sclicer.SetActive(true);
                    trail.SetActive(true);

                } else {
                    sclicer.SetActive(false);
                    trail.SetActive(false);
                }
            } else {
                sclicer.SetActive(false);
                trail.SetActive(false);
            }
        }
        // The game-over object is hidden on any frame when its animation is not playing, so it
        // disappears as soon as the animation ends.
        if (gameover.GetComponent<Animation>().isPlaying) {

        } else {
            gameover.SetActive(false);
        }

        // Shows the pause button on every frame of play.
        if (GameState == State.PLAY) {
            UIManager.instance.InGamePauseButtonActive(true);
        }


    }

    /// <summary>
    /// Spawns one Ravan weapon at spawn point firePos, of a type that WeaponControl picks from the
    /// current level. It spawns only in PLAY, before the last head and outside a level intro.
    /// During a level intro every call goes to IntroductoryWeapon instead.
    /// </summary>
    void Weapons(int firePos) {
        if (GameState == State.PLAY && !isThisFinish && !UIManager.instance.isNewLevel) {
            GameObject weapon = null;
            int typeOfWeapon = new WeaponControl().getTypeOfWeapon(UIManager.instance._gameLevel);
            // getTypeOfWeapon has to return a value from 1 to 10. Any other value leaves
            // weapon null when its position is set below.
            switch (typeOfWeapon) {
                case 1:
                    weapon = ObjectPool.instance.GetObjectForType(ConstDATA.RavanArrow1, false);
                    weapon.GetComponent<MoveObject>().triggerOnce = true;
                    break;
                case 2:
                    weapon = ObjectPool.instance.GetObjectForType(ConstDATA.RavanArrow2, false);
                    weapon.GetComponent<MoveObject>().triggerOnce = true;
                    break;
                case 3:
                    weapon = ObjectPool.instance.GetObjectForType(ConstDATA.RavanArrow3, false);
                    weapon.GetComponent<MoveObject>().triggerOnce = true;
                    break;
                case 4:
                    weapon = ObjectPool.instance.GetObjectForType(ConstDATA.splittingWeapon, false);
                    // The splitting weapon always starts from point 5, whatever firePos was passed
                    // in.
                    firePos = 5;
                    weapon.GetComponent<MoveObject>().triggerOnce = true;
                    break;
                case 5:
                    weapon = ObjectPool.instance.GetObjectForType(ConstDATA.RavanArrow4, false);
                    weapon.GetComponent<MoveObject>().triggerOnce = true;
                    break;
                case 6:
                    weapon = ObjectPool.instance.GetObjectForType(ConstDATA.chakraWeapon, false);
                    weapon.GetComponent<MoveObject>().triggerOnce = true;
                    break;
                case 7:
                    weapon = ObjectPool.instance.GetObjectForType(ConstDATA.RavanArrow5, false);
                    weapon.GetComponent<MoveObject>().triggerOnce = true;
                    break;
                case 8:
                    // The snake weapon is the only type here whose triggerOnce is not set.
                    weapon = ObjectPool.instance.GetObjectForType(ConstDATA.snakeWeapon, false);
                    break;
                case 9:
                    weapon = ObjectPool.instance.GetObjectForType(ConstDATA.chakraWeapon, false);
                    weapon.GetComponent<MoveObject>().triggerOnce = true;
                    break;
                case 10:
                    weapon = ObjectPool.instance.GetObjectForType(ConstDATA.RavanArrow1, false);
                    weapon.GetComponent<MoveObject>().triggerOnce = true;
                    break;
            }
            weapon.transform.position = testPositionObj[firePos].transform.position;
            if (weapon.GetComponent<MoveObject>()) {
                // The speed comes from the level. For example, level 5 gives speed level 3, which
                // WeaponSpeed converts into ramSpeed.
                weapon.GetComponent<MoveObject>().ramSpeed = speed.getWeaponSpeed(getWeaponSpeedLevel(UIManager.instance._gameLevel));
            }
        } else if(GameState==State.PLAY && !isThisFinish && UIManager.instance.isNewLevel) {
            IntroductoryWeapon();
        }
    }

    /// <summary>
    /// Spawns one sample weapon for a new level below 10 at point 5 with speed 15, then ends the
    /// intro after 2 s. While it is out, further calls do nothing. From level 10 on, the intro ends
    /// at once without spawning.
    /// </summary>
    void IntroductoryWeapon() {
        GameObject weapon = null;
        if(!isIntroductoryUse && UIManager.instance._gameLevel < 10) { 
            switch (UIManager.instance._gameLevel) {
                case 1:
                weapon = ObjectPool.instance.GetObjectForType(ConstDATA.RavanArrow1, false);
                    weapon.GetComponent<MoveObject>().triggerOnce = true;
                    break;
                case 2:
                    weapon = ObjectPool.instance.GetObjectForType(ConstDATA.RavanArrow2, false);
                    weapon.GetComponent<MoveObject>().triggerOnce = true;
                    break;
                case 3:
                    weapon = ObjectPool.instance.GetObjectForType(ConstDATA.RavanArrow3, false);
                    weapon.GetComponent<MoveObject>().triggerOnce = true;
                    break;
                case 4:
                    weapon = ObjectPool.instance.GetObjectForType(ConstDATA.splittingWeapon, false);
                    weapon.GetComponent<MoveObject>().triggerOnce = true;
                    break;
                case 5:
                    weapon = ObjectPool.instance.GetObjectForType(ConstDATA.RavanArrow4, false);
                    weapon.GetComponent<MoveObject>().triggerOnce = true;
                    break;
                case 6:
                    weapon = ObjectPool.instance.GetObjectForType(ConstDATA.chakraWeapon, false);
                    weapon.GetComponent<MoveObject>().triggerOnce = true;
                    break;
                case 7:
                    weapon = ObjectPool.instance.GetObjectForType(ConstDATA.RavanArrow5, false);
                    weapon.GetComponent<MoveObject>().triggerOnce = true;
                    break;
                case 8:
                    weapon = ObjectPool.instance.GetObjectForType(ConstDATA.snakeWeapon, false);
                    break;
                case 9:
                    weapon = ObjectPool.instance.GetObjectForType(ConstDATA.organicWeapon, false);
                    break;
            }
            weapon.transform.position = testPositionObj[5].transform.position;
            if (weapon.GetComponent<MoveObject>()) {
                weapon.GetComponent<MoveObject>().ramSpeed = 15f;
            }
            // isNewLevel stays true for these 2 s, so every Weapons call in that time comes here
            // and is ignored.
            Invoke("IntroDuctoryModeOver", 2f);
            isIntroductoryUse = true;
        } else if (!isIntroductoryUse) {
            IntroDuctoryModeOver();
        }
        
    }

    /// <summary>
    /// Ends the level intro so that Weapons spawns normal weapons again.
    /// </summary>
    void IntroDuctoryModeOver() {
        UIManager.instance.isNewLevel = false;
        isIntroductoryUse = false;
    }

    /// <summary>
    /// A negative ramSpeed makes the head move the other way. isThisFinish stops all further
    /// Weapons and OppWeapons calls until MoveObject clears it, when the head is cut or gets through.
    /// </summary>
    public void LastHeadOfRavan() {
            GameObject lastHead = ObjectPool.instance.GetObjectForType("RavanHead_Destroyed", false);
            lastHead.transform.position = testPositionObj[5].transform.position;
            lastHead.GetComponent<MoveObject>().ramSpeed = -9f;
            isThisFinish = true;
    }

    /// <summary>
    /// Fires a player-side weapon from opposing point firePos. Type 1 gets faster with each level;
    /// at level 4 its speed is 19. Types 2 to 4 have a fixed speed of 10. Any other astra value
    /// leaves weapon null.
    /// </summary>
    public void OppWeapons(int firePos, int astra) {
        // Uses the same gate as Weapons, but during a level intro it spawns nothing and does not
        // start an intro.
        if (GameState == State.PLAY && !isThisFinish && !UIManager.instance.isNewLevel) {
            GameObject weapon = null;
            switch (astra) {
                case 1:
                    weapon = ObjectPool.instance.GetObjectForType(ConstDATA.ramArrow, false);
                    weapon.GetComponent<MoveObject>().speed = 15 + UIManager.instance._gameLevel;
                    weapon.GetComponent<MoveObject>().triggerOnce = true;
                    break;
                case 2:
                    weapon = ObjectPool.instance.GetObjectForType("RamAstra_1", false);
                    weapon.GetComponent<MoveObject>().speed = 10f;
                    break;
                case 3:
                    weapon = ObjectPool.instance.GetObjectForType("RamAstra_2", false);
                    weapon.GetComponent<MoveObject>().speed = 10f;
                    break;
                case 4:
                    weapon = ObjectPool.instance.GetObjectForType("RamAstra_3", false);
                    weapon.GetComponent<MoveObject>().speed = 10f;
                    break;
            }
            weapon.transform.position = testOppPositionObj[firePos].transform.position;
            // Flips the sign of the z scale to mirror the weapon for the opposing side.
            weapon.transform.localScale = new Vector3(weapon.transform.localScale.x, weapon.transform.localScale.y, -weapon.transform.localScale.z);
        }
    }
    #region

    /// <summary>
    /// StopAllActivities runs first so that a second call does not add another repeating Fire.
    /// Unity reads the repeat interval once here, so a later change to ravanFireDuration does not
    /// affect the running repeat. float.Epsilon makes the first Fire run almost at once.
    /// </summary>
    void FireRavanWeapon() {
        StopAllActivities();
       counter = 1;
        weaponSpeed = 15f;
        ravanFireDuration = 3f;
        InvokeRepeating("Fire", float.Epsilon, ravanFireDuration);
    }
    /// <summary>
    /// Stops every coroutine on this component, including pending TimedWeapons, and cancels the
    /// repeating Fire.
    /// </summary>
    public void StopAllActivities() {

        StopAllCoroutines();
        CancelInvoke("Fire");
    }
#endregion

    /// <summary>
    /// The steps go 1, 2, ..., 12. When step 12 runs, counter is reset to 1 and then incremented,
    /// so later passes run steps 2 to 12. Nothing advances while the game is paused.
    /// </summary>
    void Fire() {
        if (GameState == State.PLAY) {
            SponingMachine(counter, UIManager.instance._gameLevel);
            if (counter == 12) {
                counter = 1;
            }
            counter++;
        }
    }

    /// <summary>
    /// Fires ravanWeaponCount weapons at successive spawn points, then ramWeaponCount Ram arrows.
    /// For example, with indexCounter at 10 and a count of 3, it fires at points 10, 11 and 0, and
    /// leaves indexCounter at 1.
    /// </summary>
    void BunchOfWeapons(int ravanWeaponCount, int ramWeaponCount) {

        for (int i = 0; i < ravanWeaponCount; i++) {
            if (indexCounter == 12) {
                indexCounter = 0;
            }
            Weapons(indexCounter);
            indexCounter++;
        }
        for (int j = 0; j < ramWeaponCount; j++) {
            // The integer Random.Range excludes its upper bound, so opposing points 0 to 10 are
            // used.
            OppWeapons(Random.Range(0, 11), 1);
        }

    }

    /// <summary>
    /// Spawns count splitting weapons at points 0 to count-1, each tagged splitbomb so that
    /// FindAndDestroyArrowOnScreen removes it. Their y angles start at -160 and fall by 4 each
    /// time, so a count of 3 gives -160, -164 and -168. count must not exceed the number of spawn
    /// points.
    /// </summary>
    public void SplitterBomn(int count) {
        rotation = 160;

        for (int i = 0; i < count; i++) {
            GameObject weapon = ObjectPool.instance.GetObjectForType(ConstDATA.splittingWeapon, false);
            weapon.tag = "splitbomb";
            weapon.transform.position = testPositionObj[i].transform.position;
            weapon.transform.rotation = Quaternion.Euler(0, -rotation, 0);
            weapon.GetComponent<MoveObject>().ramSpeed = 30;
            weapon.GetComponent<MoveObject>().triggerOnce = true;
            rotation = rotation + 4;
        }
    }

    /// <summary>
    /// Spawns one splitting weapon from point 5 with speed 10, and only during PLAY.
    /// </summary>
    public void TimesSplitterWeapons() {
        if (GameState == State.PLAY) {
            GameObject weapon = ObjectPool.instance.GetObjectForType(ConstDATA.splittingWeapon, false);
            weapon.transform.position = testPositionObj[5].transform.position;
            weapon.GetComponent<MoveObject>().ramSpeed = 10;
            weapon.GetComponent<MoveObject>().triggerOnce = true;
        }
    }

    /// <summary>
    /// Spawns the slicer power-up from point 6 with speed 10, and only during PLAY.
    /// </summary>
    void Bring10XSlicer() {
       if (GameState == State.PLAY) {
            GameObject slicer10X = ObjectPool.instance.GetObjectForType(ConstDATA.slicer10x, false);
            slicer10X.transform.position = testPositionObj[6].transform.position;
            slicer10X.GetComponent<MoveObject>().ramSpeed = 10;
        }
    }

    /// <summary>
    /// Fires numberOfWeapons weapons at random points 0 to 11, waitSeconds apart. weaponSpeed
    /// starts at 10 plus the level and rises by 1 after each shot, but Weapons sets ramSpeed from
    /// WeaponSpeed instead. StopAllActivities ends the coroutine early.
    /// </summary>
    IEnumerator TimedWeapons(int numberOfWeapons, float waitSeconds) {
        weaponSpeed = 10 + UIManager.instance._gameLevel;
        for (int i = 0; i < numberOfWeapons; i++) {
            Weapons(Random.Range(0, 12));
            yield return new WaitForSeconds(waitSeconds);
            weaponSpeed++;
        }
    }
 
    /// <summary>
    /// Spawns SplitValue pieces in a row from midPoint. With the default of 3 they sit at x, x+3
    /// and x+6. They are tagged opp so that they are cleared at game end.
    /// </summary>
    public void SplitWeapons(Vector3 midPoint) {
        if (GameState == State.PLAY) {
            float posX = midPoint.x;
            for (int i = 0; i < SplitValue; i++) {
                GameObject splitableWeapon = ObjectPool.instance.GetObjectForType(ConstDATA.splittingWeapon, false);
                splitableWeapon.tag = "opp";
                splitableWeapon.transform.position = new Vector3(posX, midPoint.y, midPoint.z);
                splitableWeapon.GetComponent<MoveObject>().ramSpeed = -10;
                posX = posX + 3f;
                splitableWeapon.GetComponent<MoveObject>().triggerOnce = true;
            }
        }

    }

    /// <summary>
    /// Destroys every active object carrying one of these tags, which covers all weapon kinds and
    /// the last head. They are destroyed with Destroy and are not handed back to ObjectPool.
    /// </summary>
    public void FindAndDestroyArrowOnScreen() {
        GameObject[] opps = GameObject.FindGameObjectsWithTag("opp");
        GameObject[] oppSplit = GameObject.FindGameObjectsWithTag("sp_split");
        GameObject[] splitArrows = GameObject.FindGameObjectsWithTag("splitbomb");
        GameObject[] normalArrows = GameObject.FindGameObjectsWithTag("arrow");
        GameObject[] specialArrows = GameObject.FindGameObjectsWithTag("special");
        GameObject[] chakraArrows = GameObject.FindGameObjectsWithTag("chakra");
        GameObject[] snakeArrows = GameObject.FindGameObjectsWithTag("snake");
        GameObject[] lastHead = GameObject.FindGameObjectsWithTag("lasthead");
        foreach (GameObject item in opps) {
            Destroy(item);
        }
        foreach (GameObject item in oppSplit) {
            Destroy(item);
        }
        foreach (GameObject item in splitArrows) {
            Destroy(item);
        }
        foreach (GameObject item in normalArrows) {
            Destroy(item);
        }
        foreach (GameObject item in specialArrows) {
            Destroy(item);
        }
        foreach (GameObject item in chakraArrows) {
            Destroy(item);
        }
        foreach (GameObject item in snakeArrows) {
            Destroy(item);
        }
        foreach (GameObject item in lastHead) {
            Destroy(item);
        }

    }

    /// <summary>
    /// Moves to the OVER screen, then plays the game-over animation, clears the weapons and shows
    /// the final score after 3 s.
    /// </summary>
    public void GameOverState() {
        GameState = State.OVER;
        UIHandler();
        GameOver();
    }

    /// <summary>
    /// Also uses the OVER state and its ads. It clears the weapons and shows the final score after
    /// 3 s, without the game-over animation.
    /// </summary>
    public void GameWonState() {
        GameState = State.OVER;
        UIHandler();
        gameOverBool = true;
        FindAndDestroyArrowOnScreen();
       Invoke("DisplayFinalScore",3);
    }

    void GameOver() {
        gameOverBool = true;
        gameover.SetActive(true);
        gameover.GetComponent<Animation>().Play();
        FindAndDestroyArrowOnScreen();

        Invoke("DisplayFinalScore", 3);
    }

    /// <summary>
    /// Records the heads defeated as the level minus one. For example, ending on level 4 stores 3,
    /// but only when that is higher than the saved best.
    /// </summary>
    void DisplayFinalScore() {
        setHeadDefeated(UIManager.instance._gameLevel - 1);
        UIManager.instance.setActiveFinalScoreScreen(true);
    }

    /// <summary>
    /// Returns to the main menu, which resets the story page and may show an ad.
    /// </summary>
    public void MainMenu() {
        GameState = State.None;
        UIHandler();
    }

    public void SparKOnCollision(Vector3 pos) {

    }

    #region Background Scale

    /// <summary>
    /// Outside NEWGAME, scales the story background to fill the GUI camera's view. For example,
    /// orthographicSize 5 on a 1920x1080 screen gives y = 10 and x ≈ 17.78, so the scale is (2.22,
    /// 1.33, 1). In NEWGAME a fixed scale is used.
    /// </summary>
    void BackgroundScaleChange() {

        if(GameState != State.NEWGAME) {
            y = GUICamera.orthographicSize * 2;
            x = (y / Screen.height) * Screen.width;

            backObj.transform.localScale = new Vector3(x / 8, y / 7.5f, 1);
        } else if(GameState==State.None) {
            backObj.transform.localScale = new Vector3(2.339112f, 1.321532f, 1);
        } else {
            backObj.transform.localScale = new Vector3(1.8f, 1.17f, .9f);
        }
        
    }

    /// <summary>
    /// orthographicSize is half the view height, so xp is half the view width. For example, size 5
    /// on a 1920x1080 screen gives xp ≈ 8.89, which scales UIBackPlane to (640, 1, 360).
    /// </summary>
    void UIBackgroundScale() {
        yp = UICamera.orthographicSize;
        xp = (yp / Screen.height) * Screen.width;
        UIBackPlane.transform.localScale = new Vector3(xp * 72, 1, yp * 72);
        newdamagePlane.transform.localScale = new Vector3(xp * 740, yp * 730, 1);
    }

    #endregion
    #region Utility

    /// <summary>
    /// While ArrowCutter's startCount is set, each call adds one to inc. The first call after it
    /// clears awards the count as a bonus through UIManager and resets it.
    /// </summary>
    public void setCounter() {
        if(gameObject.GetComponent<ArrowCutter>().startCount) {
            inc++;
        } else {
            StartCoroutine(UIManager.instance.AddBonusScore(inc));
            inc = 0;
        }
       
    }

    /// <summary>
    /// Counts of 5 or less report 0. For example, an inc of 6 returns 6 and an inc of 5 returns 0.
    /// </summary>
    public int getCounter() {
        if (inc > 5)
            return inc;
        else
            return 0;
    }

    #endregion
    /// <summary>
    /// Lines up both spawn rows along local x, evenly spaced. Point i gets startPos + i ×
    /// difference, so with the values ChangeAppearance passes, point 0 sits at -14.87 and point 11
    /// at 13.73. The y and z positions are kept.
    /// </summary>
    public void SponingPositionChange(float startPos, float difference) {
        float pos = 0;
        for (int i = 0; i < testPositionObj.Length; i++) {
            testPositionObj[i].transform.localPosition = new Vector3(startPos + pos, testPositionObj[i].transform.localPosition.y, testPositionObj[i].transform.localPosition.z);
            testOppPositionObj[i].transform.localPosition = new Vector3(startPos + pos, testOppPositionObj[i].transform.localPosition.y, testOppPositionObj[i].transform.localPosition.z);
            pos = pos + difference;
        }
    }

    #region Setters And Getters

    /// <summary>
    /// Adds one to the stored games-played count and reports each achievement whose threshold the
    /// new count has reached. At 30 games, both the 5-game and 30-game achievements are reported
    /// again.
    /// </summary>
    public void setTimesGamePlayed() {

        int games = PlayerPrefs.GetInt(ConstDATA.timesGamesPlayed);
        games++;
        PlayerPrefs.SetInt(ConstDATA.timesGamesPlayed, games);
        if (games >= 5) {
            UIManager.ReportAchievement("ACHIEVEMENT_ID_5_GAMES", 100d);
        }
        if (games >= 30) {
            UIManager.ReportAchievement("ACHIEVEMENT_ID_30_GAMES", 100d);
        }
        if (games >= 100) {
            UIManager.ReportAchievement("ACHIEVEMENT_ID_100_GAMES", 100d);
        }

    }

    public int getTimesGamePlayed() {
        return PlayerPrefs.GetInt(ConstDATA.timesGamesPlayed);
    }

    /// <summary>
    /// Keeps the highest value only, so a lower result never overwrites a better one.
    /// </summary>
    void setHeadDefeated(int val) {
        int prevValue = PlayerPrefs.GetInt(ConstDATA.headSaveVar);
        if (prevValue < val) {
            PlayerPrefs.SetInt(ConstDATA.headSaveVar, val);
        }
    }

    public int getHeadDefeated() {
        return PlayerPrefs.GetInt(ConstDATA.headSaveVar);
    }
    #endregion

    /// <summary>
    /// Only the exact string yes counts as the full version.
    /// </summary>
    public bool isFullVersionGame() {
        if (PlayerPrefs.GetString(ConstDATA.isFullVersionVar)=="yes") {
            return true;
        } else {
            return false;
        }
    }

    /// <summary>
    /// Working y angle for SplitterBomn. Each call resets it to 160.
    /// </summary>
    float rotation;
    /// <summary>
    /// Working values for the scale methods. They hold the full view size in world units in
    /// BackgroundScaleChange and the half size in UIBackgroundScale.
    /// </summary>
    float x, y, xp, yp;
}
