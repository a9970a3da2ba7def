/*
 * Runs the menu and race flow of one scene. It switches UI panels, loads numbered level prefabs
 * from Resources, spawns the chosen bike at the start or at a saved checkpoint, counts down, times
 * the run, and scores it on a crash or a finish. Keyboard keys and UI buttons are forwarded as
 * flags to Motorcycle_Controller.Instance. The coin balance, per-group unlock limits, checkpoints,
 * best times and bought bikes live in PlayerPrefs, and the static coins field mirrors the
 * "highscore" key. Levels come in groups of eight: a mode button picks the group, its scenery and
 * one lvlp flag, and that flag decides which levelMax key a finish advances.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;



public class MenuManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it holds the most recently awakened MenuManager. It is public and
    /// static so any script can reach the manager without a scene reference.
    /// </summary>
    public static MenuManager Instance = null;

    public GameObject _LevelButtonPrefab;
	public GameObject _LevelButtonsContainer;
    public GameObject _LevelButtonsContainer1;
    public GameObject _LevelButtonsContainer2;
    public GameObject _LevelButtonsContainer3;
    public GameObject _LevelButtonsContainer4;

    public GameObject _MainMenu;
    public GameObject _CarSelect;
    public GameObject _CarSelectsidePanel;
    public GameObject _ModeSelect;

    /// <summary>
    /// There is one level-select panel per group of eight levels. mode1 to mode5 each open the
    /// matching panel, and LoadLevelCoroutine hides all five before a level appears.
    /// </summary>
    public GameObject _LevelSelect;
    public GameObject _LevelSelect1;
    public GameObject _LevelSelect2;
    public GameObject _LevelSelect3;
    public GameObject _LevelSelect4;

    public GameObject _LoadScreen;
	public GameObject _PausedScreen;
	public GameObject _WinScreen;
	public GameObject _CrashedScreen;
    public GameObject _GameScreen1;
    public GameObject _GameScreen2;
    public GameObject _CrashedSubScreen;
    public GameObject _SkipLevel;
    public GameObject _LoadingImage;

    /// <summary>
    /// Current level number, starting at 1. It names the Resources prefab ("Level" + number) and is
    /// the suffix of every per-level PlayerPrefs key. It must therefore still hold the old level
    /// whenever DeleteCheckpoint runs.
    /// </summary>
    public int _LevelNumber = 0;
	/// <summary>
	/// Highest loadable level. PopulateLevelButtons4 stops before it, and LoadNextLevel returns to
	/// level select once the number passes it.
	/// </summary>
	public int _NumberLevels = 3;
    public int _LevelMax;

	public GameObject _MotorCyclePrefab;

    public GameObject victoryeffects;
   
    public GameObject MiniMap;

    /// <summary>
    /// Bike prefabs chosen by index 0 to 12 in Carplay. The chosen one is copied into
    /// _MotorCyclePrefab, which LoadLevelCoroutine spawns.
    /// </summary>
    public GameObject _MotoPrefab;
    public GameObject _MotoPrefab1;
    public GameObject _MotoPrefab2;
    public GameObject _MotoPrefab3;
    public GameObject _MotoPrefab4;
    public GameObject _MotoPrefab5;
    public GameObject _MotoPrefab6;
    public GameObject _MotoPrefab7;
    public GameObject _MotoPrefab8;
    public GameObject _MotoPrefab9;
    public GameObject _MotoPrefab10;
    public GameObject _MotoPrefab11;
    public GameObject _MotoPrefab12;


    public GameObject Coinpurchasepanel;

    // ---------------------------------------------------------------------------------------------

    public bool _Crashed = false;

    /// <summary>
    /// Run time in scaled seconds. Update adds to it only while the race HUD is up.
    /// LoadLevelCoroutine resets it to 0, or restores the time saved with a checkpoint.
    /// </summary>
    public float _LevelTimer = 0.0f;

    public bool _IsOnGround = true;

    /// <summary>
    /// Hold-to-restart timer. -1 means idle; RestartButtonStart sets it to 0, and Update counts it
    /// up and fires RestartCourse once it passes one second.
    /// </summary>
    float _RestartTimer = -1.0f;

    public Text _TitleText;
    public Text _SubTitleText;
    public Text _TimeLabel;
    public Text _DistanceLabel;
    public Text _LevelLabel;
    public Text _WinLabel;
    public Text _SoundLabel;
    public Text _CrashedLabel;
    public Text _TapToStartLabel;

    public Image _Overlay;
    public Text _LoadingLabel;

    public ScrollRect _ScrollRect;

    public CameraShake _CameraShake;

    public AudioSource _SFXSource;
    public AudioSource _MusicAudioSource;
    public AudioClip _CountDownClip;
    public AudioClip _CrashedClip;
    public AudioClip _WinClip;
    public AudioClip _ButtonClip;
    public AudioClip _BoostClip;

    /// <summary>
    /// Raised by CrashedCoroutine and reset to 0 by DeleteCheckpoint.
    /// </summary>
    int _DeathCount = 0;
    int _DeathCountMax = 5;

    /// <summary>
    /// Both are looked up in LoadLevelCoroutine after the level and bike exist. Update uses them
    /// for the distance-to-finish readout.
    /// </summary>
    Transform _FinishTransform;
    Transform _PlayerTransform;

	public enum GameType
	{
		Moto,
		ATV
	}
	public GameType _GameType;

    /// <summary>
    /// A mode button sets exactly one of these to mark the group of the current level. Finished and
    /// LoadNextLevel raise only that group's levelMax key, and LoadNextLevel passes the flag on to
    /// the next group at each group boundary.
    /// </summary>
    public static bool lvlp1;
    public static bool lvlp2;
    public static bool lvlp3;
    public static bool lvlp4;
    public static bool lvlp5;

    /// <summary>
    /// When true, the next LoadLevelCoroutine shows one interstitial and clears the flag.
    /// LoadLevelSelectCoroutine sets it again.
    /// </summary>
    public static bool adshow;
    /// <summary>
    /// When true, a level load stops before the countdown and shows the start and zoom buttons.
    /// startfunction clears it, so later reloads count down on their own.
    /// </summary>
    public static bool zoomshow;
    /// <summary>
    /// Set true half a second after camerazoomfunctionOn and cleared at once by
    /// camerazoomfunctionOff.
    /// </summary>
    public static bool zoom;

    /// <summary>
    /// Polled every Update. coinreward grants 200 coins and coinrewardfail opens the no-network
    /// panel; each is cleared after it is handled, so it acts once per raise.
    /// </summary>
    public static bool coinreward;
    public static bool coinrewardfail;

    public Text cointextgameplay;
    public Text cointextStore;
    public Text cointextStoreComplete;
    public Text cointextStoreFail;
    public Text winpanelBonus;
    public Text winpanelscore;
    public Text winpaneltime;
    public Text winpanelTotalScore;
    public Text winpanelTotalCoins;


    public Text failpanelBonus;
    public Text failpanelTotalCoins;


    /// <summary>
    /// failcount counts crashes since the last finish and picks the crash bonus in Finished.
    /// failcountad makes every second crash call ADManager.GamePlay.
    /// </summary>
    int failcount;
    int failcountad;

    /// <summary>
    /// Scoring scratch values. score is pickups times ten, scoret is the time bonus and scoref is
    /// the crash bonus. Finished and Crashed reset all three to 0 after use.
    /// </summary>
    public static float score;
    public static float scoret;
    public static float scoref;
    /// <summary>
    /// In-memory copy of the coin balance stored under the "highscore" PlayerPrefs key. Every spend
    /// or gain here updates both together.
    /// </summary>
    public static float coins;

    public Material checkpointMat1;
    public Material checkpointMat2;

    public GameObject startbtn;
    public GameObject zoomcamerabtn;
    public GameObject zoomcamerabtnOff;
    public GameObject playercamera;

    public GameObject exitpanel;
    public GameObject soundon;
    public GameObject soundoff;
    public GameObject soundon1;
    public GameObject soundoff1;
    public GameObject settingpanel;

    /// <summary>
    /// bikespanel needs 13 entries (index 0 to 12) and bikelock needs 12, where bikelock[i-1] is
    /// the lock overlay of panel i. bikeindex remembers the last panel shown and drives Carplay.
    /// </summary>
    public GameObject[] bikespanel;
    public GameObject[] bikelock;
    public GameObject selectbtn;
    public GameObject cashfailpanel;
    int bikeindex;

    public GameObject cointab;
    public GameObject biketab;

    public GameObject Nonetpanel;


    public Material stuntMat;
    public Material hurdleMat1;
    public Material hurdleMat2;

    /// <summary>
    /// Scenery roots, one set per level group. The mode buttons choose a set, and
    /// LoadNextLevelButtonPress switches it when play crosses into a new group.
    /// </summary>
    public GameObject desert;
    public GameObject desertsky;
    public GameObject night;
    public GameObject nightsky;
    public GameObject forest;
    public GameObject city;
    public GameObject snow;



    // ---------------------------------------------------------------------------------------------

    void Awake ( )
	{
		// Awake runs before any Start on scene objects, so other objects can already use Instance
		// in their own Start.
		Instance = this;
	}
    
    void Start ( )
    {

        // Each levelMax key is seeded only when it is missing, so saved progress survives
        // restarts. The seeds 1, 9, 17, 25 and 33 are the first level of each group of eight.
        if (!PlayerPrefs.HasKey("levelMax"))
        {
            PlayerPrefs.SetInt("levelMax", 1);
            PlayerPrefs.Save();
        }

        if (!PlayerPrefs.HasKey("levelMax1"))
        {
            PlayerPrefs.SetInt("levelMax1", 9);
            PlayerPrefs.Save();
        }

        if (!PlayerPrefs.HasKey("levelMax2"))
        {
            PlayerPrefs.SetInt("levelMax2", 17);
            PlayerPrefs.Save();
        }

        if (!PlayerPrefs.HasKey("levelMax3"))
        {
            PlayerPrefs.SetInt("levelMax3", 25);
            PlayerPrefs.Save();
        }

        if (!PlayerPrefs.HasKey("levelMax4"))
        {
            PlayerPrefs.SetInt("levelMax4", 33);
            PlayerPrefs.Save();
        }

        // Fades music from the AudioSource's starting volume up to 0.5.
        StartCoroutine ( FadeMusic ( true ) );
    }


    IEnumerator PopulateLevelButtons ( )
    {
        // The old buttons are destroyed first. Destroy only takes effect after the current frame,
        // so the 0.1 s wait lets them leave before the new buttons are added.
        foreach ( Transform child in _LevelButtonsContainer.transform )
        {
            Destroy ( child.gameObject );
        }

        yield return new WaitForSeconds ( 0.1f );

		// Builds the buttons for levels 1 to 8, numbered i + 1. SetParent with false keeps the
		// prefab's local layout instead of its world position.
		for ( int i = 0; i < 8; i++ )
		{
			GameObject levelButton = Instantiate ( _LevelButtonPrefab );
			levelButton.transform.SetParent ( _LevelButtonsContainer.transform, false );
			levelButton.GetComponent<LevelButtonScript> ( ).SetLevelNumber ( i+1);
		}
    }

    IEnumerator PopulateLevelButtons1()
    {
        foreach (Transform child in _LevelButtonsContainer1.transform)
        {
            Destroy(child.gameObject);
        }

        yield return new WaitForSeconds(0.1f);

        // Same pattern for the second group, levels 9 to 16.
        for (int i = 8; i < 16; i++)
        {
            GameObject levelButton = Instantiate(_LevelButtonPrefab);
            levelButton.transform.SetParent(_LevelButtonsContainer1.transform, false);
            levelButton.GetComponent<LevelButtonScript>().SetLevelNumber(i + 1);
        }
    }
    IEnumerator PopulateLevelButtons2()
    {
        foreach (Transform child in _LevelButtonsContainer2.transform)
        {
            Destroy(child.gameObject);
        }

        yield return new WaitForSeconds(0.1f);

        // Same pattern for the third group, levels 17 to 24.
        for (int i = 16; i < 24; i++)
        {
            GameObject levelButton = Instantiate(_LevelButtonPrefab);
            levelButton.transform.SetParent(_LevelButtonsContainer2.transform, false);
            levelButton.GetComponent<LevelButtonScript>().SetLevelNumber(i + 1);
        }
    }


    IEnumerator PopulateLevelButtons3()
    {
        foreach (Transform child in _LevelButtonsContainer3.transform)
        {
            Destroy(child.gameObject);
        }

        yield return new WaitForSeconds(0.1f);

        // Same pattern for the fourth group, levels 25 to 32.
        for (int i = 24; i < 32; i++)
        {
            GameObject levelButton = Instantiate(_LevelButtonPrefab);
            levelButton.transform.SetParent(_LevelButtonsContainer3.transform, false);
            levelButton.GetComponent<LevelButtonScript>().SetLevelNumber(i + 1);
        }
    }


    IEnumerator PopulateLevelButtons4()
    {
        foreach (Transform child in _LevelButtonsContainer4.transform)
        {
            Destroy(child.gameObject);
        }

        yield return new WaitForSeconds(0.1f);

        // Levels 33 up to _NumberLevels. With _NumberLevels at 32 or below, this loop creates no
        // buttons.
        for (int i = 32; i < _NumberLevels; i++)
        {
            GameObject levelButton = Instantiate(_LevelButtonPrefab);
            levelButton.transform.SetParent(_LevelButtonsContainer4.transform, false);
            levelButton.GetComponent<LevelButtonScript>().SetLevelNumber(i + 1);
        }
    }
    // ---------------------------------------------------------------------------------------------

    void Update ( )
    {
        // Check if any menus are active

        if ( _MainMenu.activeSelf )
        {
			// Nothing else in Update runs while the main menu is shown, including the restart
			// timer and the reward flags.
			return;
        }

        if ( _PausedScreen.activeSelf )
		{
			// While paused the game HUD is hidden, so the gameplay block below is skipped; Escape
			// is handled here to unpause, and the return ends this frame's work.
			if ( Input.GetKeyDown ( KeyCode.Escape ) )
			{
				PausePressed ( );
				return;
			}
		}

		// Carry on updating for in game items

		if ( !_LoadScreen.activeSelf && _GameScreen2.activeSelf )
		{
			// Counts only while the load screen is gone and the race HUD is up, which is after
			// "GO". Time.deltaTime is scaled, so a pause stops the clock.
			_LevelTimer += Time.deltaTime;

			if ( _TimeLabel )
			{
                // Shows minutes, seconds and hundredths. For example, 75.345 s is 1 min, 15 s and
                // 345 ms, giving "01:15:34". Whole hours are not shown.
                TimeSpan span = TimeSpan.FromSeconds ( _LevelTimer );

                _TimeLabel.text = string.Format("{0:D2}:{1:D2}:{2:D2}", span.Minutes, span.Seconds, span.Milliseconds / 10);
			}

			if ( _FinishTransform && _PlayerTransform )
			{
				// Heights are zeroed so only ground-plane distance counts. For example, finish
				// (100, 5, 0) and player (40, 20, 80) give sqrt(60² + 80²) = 100, shown as "100m".
				Vector3 finishPosition = _FinishTransform.position;
				finishPosition.y = 0.0f;

				Vector3 playerPosition = _PlayerTransform.position;
				playerPosition.y = 0.0f;

                _DistanceLabel.text = "Distance To Finish: " + Mathf.RoundToInt( Vector3.Distance ( finishPosition, playerPosition ) ) + "m";
			}

            // Deal with scene input

           
				if ( Input.GetKeyUp ( KeyCode.UpArrow ) || Input.GetKeyUp ( KeyCode.W ) )
				{
					// Release is checked before hold, so the frame a key comes up sends the stop
					// call. Every frame the key is held sends the start call again; the other
					// three directions follow the same rule.
					AccelerateStop ( );
				}
				else if ( Input.GetKey ( KeyCode.UpArrow ) || Input.GetKey ( KeyCode.W ) )
				{
					AccelerateStart ( );
				}

				if ( Input.GetKeyUp ( KeyCode.DownArrow ) || Input.GetKeyUp ( KeyCode.S ) )
				{
					BrakeStop ( );
				}
				else if ( Input.GetKey ( KeyCode.DownArrow ) || Input.GetKey ( KeyCode.S ) )
				{
					BrakeStart ( );
				}

				if ( Input.GetKeyUp ( KeyCode.LeftArrow ) || Input.GetKeyUp ( KeyCode.A ) )
				{
					LeftStop ( );
				}
				else if ( Input.GetKey ( KeyCode.LeftArrow ) || Input.GetKey ( KeyCode.A ) )
				{
					LeftStart ( );
				}

				if ( Input.GetKeyUp ( KeyCode.RightArrow ) || Input.GetKeyUp ( KeyCode.D ) )
				{
					RightStop ( );
				}
				else if ( Input.GetKey ( KeyCode.RightArrow ) || Input.GetKey ( KeyCode.D ) )
				{
					RightStart ( );
				}
               
                if (Input.GetKeyDown(KeyCode.R))
                {
                    // R takes the paid checkpoint respawn through Restart, not the free
                    // full-course restart.
                    Restart();
                   
                }

                if (Input.GetKeyDown(KeyCode.Escape))
                {
                    PausePressed();
                }
          
        }


        // Crashed pause


        if (_RestartTimer >= 0.0f)
        {
            // This runs outside gameplay too, so a held restart button still fires while the crash
            // screen is up. Setting the timer to -1 before RestartCourse keeps it from firing
            // twice, and the later RestartButtonEnd then does nothing.
            _RestartTimer += Time.deltaTime;

            if (_RestartTimer > 1.0f)
            {
                _RestartTimer = -1.0f;

                RestartCourse();
            }
        }

        if (BodyTrigger.countchanged)
        {
            // BodyTrigger raises countchanged when its pickup count moves. Polling it here
            // refreshes the HUD at most once per frame.
            cointextgameplay.text = "" + BodyTrigger.count;
                
            BodyTrigger.countchanged = false;
        }

        if (coinreward)
        {
            // Adds 200 to the balance and stores it. For example, 1150 coins become 1350, shown on
            // both store labels.
            coins = coins+200;
            PlayerPrefs.SetFloat("highscore", coins);
            cointextStoreFail.text = "" + PlayerPrefs.GetFloat("highscore");
            cointextStore.text = "" + PlayerPrefs.GetFloat("highscore");

            coinreward = false;
        }
        if (coinrewardfail)
        {
            Nonetpanel.SetActive(true);

            coinrewardfail = false;
        }       
    }

    public void NonetpanelClose()
    {
        Nonetpanel.SetActive(false);
    }
    // ---------------------------------------------------------------------------------------------

    public void LoadMainMenu()
    {
        _MainMenu.SetActive ( true );
		_PausedScreen.SetActive ( false );

		_Overlay.gameObject.SetActive ( true );
		// SetAlpha to 0.01 followed by a zero-duration CrossFadeAlpha to 1 makes the overlay fully
		// opaque at once, hiding the level behind the menu.
		_Overlay.canvasRenderer.SetAlpha ( 0.01f );
		_Overlay.CrossFadeAlpha ( 1.0f, 0.0f, false );

		GameObject oldPlayer = GameObject.FindGameObjectWithTag ( "Player" );
		if ( oldPlayer )
		{
			Destroy ( oldPlayer );
		}

		// Clears any pause (0) or crash slow motion, since the music fade steps by scaled time.
		Time.timeScale = 1.0f;

		StartCoroutine ( FadeMusic ( true ) );

    }

    public void LoadLevelSelect ( )
    {                        
        // The coroutine switches the panels. The scenery is hidden here, so car select shows no
        // level group's surroundings.
        StartCoroutine ( LoadLevelSelectCoroutine ( ) );

        MiniMap.SetActive(false);

        desert.SetActive(false);
        desertsky.SetActive(false);
        night.SetActive(false);
        nightsky.SetActive(false);
        city.SetActive(false);
        snow.SetActive(false);
        forest.SetActive(false);
    }





    IEnumerator LoadLevelSelectCoroutine ( )
    {
        // Time scale goes back to 1 before the music fade starts, because the fade steps by scaled
        // time and would not move at 0.
        Time.timeScale = 1;

        StartCoroutine(FadeMusic(true));



        GameObject oldPlayer = GameObject.FindGameObjectWithTag("Player");

        if (oldPlayer)
        {
            Destroy(oldPlayer);
        }

        _WinScreen.SetActive(false);
        _PausedScreen.SetActive(false);
        _GameScreen1.SetActive(false);
        _GameScreen2.SetActive(false);
        _MainMenu.SetActive(false);
        _CarSelect.SetActive(true);
        _CarSelectsidePanel.SetActive(true);



        // Re-arms both one-shot behaviours for the next level load: a single interstitial ad and
        // the start/zoom prompt.
        adshow = true;
        zoomshow = true;



        // Reloads the balance from PlayerPrefs so the store label and the coins field agree.
        cointextStore.text = "" + PlayerPrefs.GetFloat("highscore");
        coins = PlayerPrefs.GetFloat("highscore");




        yield return null;
    }
    public void WatchVedioPress()
    {
        _SFXSource.PlayOneShot(_ButtonClip);

        // The rewarded ad is shown through ADManager after the click sound.
        ADManager.Instance.ShowRewarded();
        

    }

    public void Restart()
    {
        _SFXSource.PlayOneShot(_ButtonClip);
        // A respawn costs 300 coins and needs a checkpoint saved for this level. With 450 coins
        // and a checkpoint, the balance drops to 150 and the level reloads at the checkpoint.
        // Without a checkpoint, or with under 300 coins, the purchase panel replaces the crash
        // sub-screen.
        if (PlayerPrefs.HasKey("CheckPoint" + _LevelNumber) && coins >= 300)
        {
            coins = coins - 300;
            PlayerPrefs.SetFloat("highscore", coins);
            cointextStoreFail.text = "" + PlayerPrefs.GetFloat("highscore");
            LoadLevel(_LevelNumber);
        }
        else
        {
            Coinpurchasepanel.SetActive(true);
            _CrashedSubScreen.SetActive(false);

        }
    }

    public void SkipLevelpress()
    {
        _SFXSource.PlayOneShot(_ButtonClip);

        // Skipping costs 2000 coins and goes through LoadNextLevel, so it also unlocks the next
        // level in the current group. With less than that, the purchase panel opens.
        if (coins >= 2000)
        {
            coins = coins - 2000;
            PlayerPrefs.SetFloat("highscore", coins);
            cointextStoreFail.text = "" + PlayerPrefs.GetFloat("highscore");

            LoadNextLevel(true);
        }
        else
        {
            Coinpurchasepanel.SetActive(true);
            _CrashedSubScreen.SetActive(false);

        }
    }

    public void Coinpurchasepanelclose()
    {
        // Undoes what Restart and SkipLevelpress show when the balance is too low.
        Coinpurchasepanel.SetActive(false);
        _CrashedSubScreen.SetActive(true);

        _SFXSource.PlayOneShot(_ButtonClip);
    }
    public void RestartButtonStart()
    {
        // Starts the hold timer that Update advances; see _RestartTimer.
        _RestartTimer = 0.0f;
    }

    public void RestartButtonEnd()
    {
        // A release after at least one second restarts the whole course, and a shorter press takes
        // the paid respawn. At -1, meaning Update already fired, neither branch runs.
        if (_RestartTimer >= 1.0f)
        {
            RestartCourse();
        }
        else if (_RestartTimer >= 0.0f)
        {
            Restart();
        }

        _RestartTimer = -1.0f;
    }

    public void RestartCourse ( )
    {
        // Deleting the checkpoint first means LoadLevelCoroutine finds no "CheckPoint" key, so the
        // bike spawns at Start with the timer at 0. zoomshow brings back the start prompt.
        DeleteCheckpoint ( );
        LoadLevel ( _LevelNumber );
        zoomshow = true;
        _SFXSource.PlayOneShot(_ButtonClip);



    }

    public void PlayAgain ( )
    {
        // Keeps any saved checkpoint, so the run resumes there if one exists.
        LoadLevel ( _LevelNumber );
    }

    public void SkipLevel()
    {
        _SFXSource.PlayOneShot(_ButtonClip);

    }
    // ---------------------------------------------------------------------------------------------

    public void LoadLevel ( int levelNumber )
    {
        // Returns at once. The level swap happens inside the coroutine, across more than two
        // seconds of waits.
        StartCoroutine ( LoadLevelCoroutine ( levelNumber ) );
    }

    IEnumerator LoadLevelCoroutine ( int levelNumber )
    {
        // Crashed starts CrashedCoroutine by name, so it can be stopped by name here. This keeps a
        // running crash sequence from showing its screen over the new level.
        StopCoroutine ( "CrashedCoroutine" );

        yield return new WaitForEndOfFrame ( );

        // Undoes crash slow motion and pause, so the WaitForSeconds calls below take real-time
        // seconds.
        Time.timeScale = 1;

        _Overlay.gameObject.SetActive ( true );
        _Overlay.canvasRenderer.SetAlpha ( 0.01f );
        _Overlay.CrossFadeAlpha ( 1.0f, 0.0f, false );

        _LoadingImage.SetActive(true);

        _LoadingLabel.text = "";
        _LoadScreen.SetActive ( true );

        // Only the first load after level select shows an interstitial. adshow is cleared here and
        // set again in LoadLevelSelectCoroutine.
        if (adshow)
        {


            if (ADManager.Instance)
            {
                ADManager.Instance.ShowInterstitial();
            }

          
            adshow = false;
        }

        _PausedScreen.SetActive(false);
        _LevelSelect.SetActive(false);
        _LevelSelect1.SetActive(false);
        _LevelSelect2.SetActive(false);
        _LevelSelect3.SetActive(false);
        _LevelSelect4.SetActive(false);
        _CrashedScreen.SetActive(false);
        Coinpurchasepanel.SetActive(false);
        _WinScreen.SetActive(false);
        _GameScreen1.SetActive(false);
        _GameScreen2.SetActive(false);


        // Both checkpoint materials are set back to one fixed colour on every load, so their look
        // is reset for the new run.
        checkpointMat1.color = new Color32(255, 0, 37, 255);
        checkpointMat2.color = new Color32(255, 0, 37, 255);


        MiniMap.SetActive(false);

        // This must run before _LevelNumber changes, because DeleteCheckpoint builds its keys from
        // _LevelNumber. It drops the old level's checkpoint when switching levels and keeps it
        // when the same level reloads.
        if (levelNumber != _LevelNumber)
        {
            DeleteCheckpoint();
        }

        _LevelNumber = levelNumber;

        GameObject oldPlayer = GameObject.FindGameObjectWithTag ( "Player" );
		if ( oldPlayer )
		{
			// The delayed destroys and the one-second waits let the old player and level leave
			// before the new ones appear.
			Destroy ( oldPlayer, 0.1f );
		}

		yield return new WaitForSeconds ( 1.0f );

        GameObject[] oldLevels = GameObject.FindGameObjectsWithTag ( "Level" );
		foreach ( GameObject oldLevel in oldLevels )
		{
			Destroy ( oldLevel, 0.1f );
		}

        // Prefabs are loaded by name; level 12, for example, loads "Level12". Each prefab needs an
        // object named "Start" and one tagged "Finish" for the lookups below.
        GameObject level = Resources.Load ( "Level" + levelNumber ) as GameObject;

		yield return new WaitForSeconds ( 1.0f );

		GameObject.Instantiate ( level, Vector3.zero, Quaternion.identity );

		GameObject startPosition = GameObject.Find ( "Start" );

		// Instantiate player
		GameObject player;
		// The checkpoint key stores the name of a checkpoint object in the level. Its collider is
		// turned off so spawning on it does not trigger it again. The bike appears 2 units above
		// it, the saved time is restored, and "CurrentCheckpoint" records which one was used.
		if ( PlayerPrefs.HasKey ( "CheckPoint" + _LevelNumber ) )
		{
			GameObject checkpoint = GameObject.Find ( PlayerPrefs.GetString ( "CheckPoint" + _LevelNumber ) );
			checkpoint.GetComponent<Collider>().enabled = false;

            player = Instantiate ( _MotorCyclePrefab, checkpoint.transform.position + new Vector3 ( 0.0f, 2.0f, 0.0f ), Quaternion.identity );

			_LevelTimer = PlayerPrefs.GetFloat ( "CheckPointTime" + Instance._LevelNumber );
            PlayerPrefs.SetString("CurrentCheckpoint", PlayerPrefs.GetString("CheckPoint" + _LevelNumber));
            PlayerPrefs.Save();
        }
        else
		{
			
            

			// Without a checkpoint the run starts fresh at the Start object, and
			// "CurrentCheckpoint" is removed.
			player = Instantiate ( _MotorCyclePrefab, startPosition.transform.position, Quaternion.identity );


            _LevelTimer = 0;
            PlayerPrefs.DeleteKey("CurrentCheckpoint");
        }

        

        _FinishTransform = GameObject.FindGameObjectWithTag ( "Finish" ).transform;
		// Motorcycle_Controller.Instance must already point at the new bike here, since the
		// distance readout follows its body transform.
		_PlayerTransform = Motorcycle_Controller.Instance.body.transform;

		if ( _FinishTransform && _PlayerTransform )
		{
			Vector3 finishPosition = _FinishTransform.position;
			finishPosition.y = 0.0f;

			Vector3 playerPosition = _PlayerTransform.position;
			playerPosition.y = 0.0f;

            _DistanceLabel.text = "Distance To Finish: " + Mathf.RoundToInt( Vector3.Distance ( finishPosition, playerPosition ) ) + "m";
		}


        if(_LevelNumber >= 1 || _LevelNumber <= 8)
        {
            // Levels 1 to 8 show their own number. For levels 9 to 40, one branch below overwrites
            // it with the position inside the group; level 19, for example, shows "L 3", the same
            // as ((19 - 1) % 8) + 1.
            _LevelLabel.text = "L "+ _LevelNumber;

        }

        if(_LevelNumber == 9 || _LevelNumber == 17 || _LevelNumber == 25 || _LevelNumber == 33)
        {
            _LevelLabel.text = "L " + 1;
        }

        if (_LevelNumber == 10 || _LevelNumber == 18 || _LevelNumber == 26 || _LevelNumber == 34)
        {
            _LevelLabel.text = "L " + 2;
        }

        if (_LevelNumber == 11 || _LevelNumber == 19 || _LevelNumber == 27 || _LevelNumber == 35)
        {
            _LevelLabel.text = "L " + 3;
        }

        if (_LevelNumber == 12 || _LevelNumber == 20 || _LevelNumber == 28 || _LevelNumber == 36)
        {
            _LevelLabel.text = "L " + 4;
        }

        if (_LevelNumber == 13 || _LevelNumber == 21 || _LevelNumber == 29 || _LevelNumber == 37)
        {
            _LevelLabel.text = "L " + 5;
        }

        if (_LevelNumber == 14 || _LevelNumber == 22 || _LevelNumber == 30 || _LevelNumber == 38)
        {
            _LevelLabel.text = "L " + 6;
        }

        if (_LevelNumber == 15 || _LevelNumber == 23 || _LevelNumber == 31 || _LevelNumber == 39)
        {
            _LevelLabel.text = "L " + 7;
        }

        if (_LevelNumber == 16 || _LevelNumber == 24 || _LevelNumber == 32 || _LevelNumber == 40)
        {
            _LevelLabel.text = "L " + 8;
        }   

        // Written once here so a checkpoint respawn shows the restored time before the HUD starts
        // counting.
        TimeSpan span = TimeSpan.FromSeconds ( _LevelTimer );

        _TimeLabel.text = string.Format("{0:D2}:{1:D2}:{2:D2}", span.Minutes, span.Seconds, span.Milliseconds / 10);

        // Re-arms Crashed, which ignores further calls while this is true.
        _Crashed = false;

		// The opaque overlay fades to nearly clear over 3 seconds while the countdown runs.
		_Overlay.CrossFadeAlpha ( 0.01f, 3.0f, false );

        CanvasGroup cG = _GameScreen1.GetComponent<CanvasGroup>();
        cG.alpha = 1.0f;

        // Music fades out for the race and fades back in on menu screens.
        StartCoroutine ( FadeMusic ( false ) );

        _LoadingImage.SetActive(false);
        if (ADManager.Instance)
        {
            ADManager.Instance.HideBannerTopLeft();
            ADManager.Instance.HideBannerTopRight();
        }



        // When zoomshow is set, the coroutine ends after showing the start and zoom buttons, and
        // startbuttonfunction later runs the countdown. Otherwise the same countdown runs inline
        // below.
        if (zoomshow)
        {
            startbtn.SetActive(true);
            zoomcamerabtn.SetActive(true);
        }
        else
        {
            yield return new WaitForEndOfFrame();

            // Three one-second steps show "3", "2" and "1", then "GO". _LoadScreen stays active
            // until "GO", which keeps Update's timer and key controls off. UnFreezeWheels is
            // called only at that point.
            _LoadingLabel.text = "3";

            yield return new WaitForEndOfFrame();

            _SFXSource.PlayOneShot(_ButtonClip);

            yield return new WaitForSeconds(1.0f);

            _LoadingLabel.text = "2";
            _SFXSource.PlayOneShot(_ButtonClip);

            yield return new WaitForSeconds(1.0f);

            _LoadingLabel.text = "1";
            _SFXSource.PlayOneShot(_ButtonClip);

            _GameScreen1.SetActive(true);

            yield return new WaitForSeconds(1.0f);


            _SFXSource.PlayOneShot(_CountDownClip);

            _LoadingLabel.text = "GO";

            _Overlay.gameObject.SetActive(false);

            if (Motorcycle_Controller.Instance != null)
            {
                Motorcycle_Controller.Instance.UnFreezeWheels();
            }

            _GameScreen2.SetActive(true);

            MiniMap.SetActive(true);
            _LoadScreen.SetActive(false);
            if (ADManager.Instance)
            {
                ADManager.Instance.ShowBannerSmart();
            }

        // Writes values from 5 down to 4 into the HUD group's alpha, which takes about one second
        // of scaled time at time scale 1.
        float alpha = 5.0f;

            while (alpha > 4.0f)
            {
                cG.alpha = alpha;

                alpha -= Time.deltaTime;

                yield return new WaitForEndOfFrame();
            }
        }
        
    }

    // ---------------------------------------------------------------------------------------------

    public void Crashed ( )
    {        
        // A crash while paused is ignored. After the first call, _Crashed keeps later calls out
        // until LoadLevelCoroutine clears it.
        if ( _PausedScreen.activeSelf )
            return;

        if ( !_Crashed )
        {
            _Crashed = true;

            victoryeffects.SetActive(false);

            // Each pickup is worth ten coins. For example, 7 pickups add 70 to the stored balance,
            // and the counter is cleared so the next run starts from zero.
            score = BodyTrigger.count * 10;
            failpanelBonus.text = "" + score;
            failpanelTotalCoins.text = "" + score;

            float previouscoins = PlayerPrefs.GetFloat("highscore");
            coins = score + previouscoins;
            PlayerPrefs.SetFloat("highscore", coins);
            cointextStoreFail.text = "" + PlayerPrefs.GetFloat("highscore");



            scoret = 0;
            scoref = 0;
            score = 0;
            BodyTrigger.count = 0;
            cointextgameplay.text = "" + BodyTrigger.count;
            // Started by name so LoadLevelCoroutine can stop it by name.
            StartCoroutine ( "CrashedCoroutine" );
        }
    }

	IEnumerator CrashedCoroutine ( )
    {
        _DeathCount++;

        MiniMap.SetActive(false);

        _CrashedSubScreen.SetActive(false);

        checkpointMat1.color = new Color32(255, 0, 37, 255);
        checkpointMat2.color = new Color32(255, 0, 37, 255);

        _GameScreen1.SetActive(false);
        _GameScreen2.SetActive(false);

        _SFXSource.PlayOneShot(_CrashedClip);

		// Slow motion: time scale starts at 0.8 and loses half the scaled frame time each frame.
		// Because the step shrinks with the scale, reaching 0.3 takes about 2 ln(0.8 / 0.3) ≈ 2
		// seconds of real time. The scale then stays near 0.3 until a load or menu resets it.
		Time.timeScale = 0.8f;

		while ( Time.timeScale > 0.3f )
		{
			Time.timeScale -= ( Time.deltaTime * 0.5f );

			yield return new WaitForEndOfFrame ( );
		}

		_CrashedScreen.SetActive ( true );

        cointextStore.text = "" + PlayerPrefs.GetFloat("highscore");
        coins = PlayerPrefs.GetFloat("highscore");
        // failcount feeds the crash bonus in Finished. failcountad triggers ADManager.GamePlay on
        // the second crash and then restarts from 0.
        failcount=failcount+1;
        failcountad = failcountad + 1;

        _CrashedSubScreen.SetActive(true);



        if (failcountad==2 && ADManager.Instance)
        {
            ADManager.Instance.GamePlay();
            failcountad = 0;
        }

        if (ADManager.Instance)
        {
            ADManager.Instance.HideBannerSmart();
            ADManager.Instance.ShowBannerTopLeft();
            ADManager.Instance.ShowBannerTopRight();
        }
        yield return null;
    }

    public void FinishedSound()
    {
        _SFXSource.PlayOneShot(_WinClip);
        // Plays the win clip and shows the effects. Finished and Crashed turn the effects off
        // again.
        victoryeffects.SetActive(true);
    }

    public void Finished ( )
    {
        victoryeffects.SetActive(false);


        checkpointMat1.color = new Color32(255, 0, 37, 255);
        checkpointMat2.color = new Color32(255, 0, 37, 255);

        // Time bonus: 30 s or less gives 150, and over 30 up to 60 gives 100. A longer run leaves
        // scoret at 0 from its last reset.
        if (_LevelTimer <=30)
        {
            scoret = 150.00f;

        }
        else if (_LevelTimer >= 30 && _LevelTimer <=60)
        {
            scoret = 100.00f;

        }
        winpaneltime.text = "" + scoret;

        
        // Pickups score ten each, and the counter is cleared for the next run.
        score = BodyTrigger.count * 10;
        winpanelBonus.text = "" + score;
        BodyTrigger.count = 0;
        cointextgameplay.text = "" + BodyTrigger.count;

        // Crash bonus by crashes since the last finish: none gives 100, one 70, two 50, and three
        // or more 30. The count then starts over.
        if (failcount == 0)
        {
            scoref = 100.00f;
        }
        else if(failcount == 1)
        {
            scoref = 70.00f;
        }
        else if (failcount == 2)
        {
            scoref = 50.00f;
        }
        else if (failcount >= 3)
        {
            scoref = 30.00f;
        }
        failcount = 0;
        winpanelscore.text = "" + scoref;

        // Example: a 25 s run with 12 pickups and one crash gives a total score of 150 + 70 = 220.
        // The coins added to the balance are 120 + 220 = 340.
        float totalscore = scoref + scoret;
        winpanelTotalScore.text = "" + totalscore;

        float totalcoins = score + totalscore;
        winpanelTotalCoins.text = "" + totalcoins;


        float previouscoins = PlayerPrefs.GetFloat("highscore");
        coins = score + totalscore + previouscoins;
        PlayerPrefs.SetFloat("highscore", coins);
        cointextStoreComplete.text = "" + PlayerPrefs.GetFloat("highscore");

        #region f1

        if (lvlp1)
        {
            // Only the current group's flag is set, so only its levelMax moves, and only forward.
            // Finishing level 9 with levelMax1 at 9 stores 10, while replaying level 3 with
            // levelMax at 6 changes nothing.
            int levelMax = PlayerPrefs.GetInt("levelMax");
            if (_LevelNumber >= levelMax)
            {
                PlayerPrefs.SetInt("levelMax", _LevelNumber + 1);
                PlayerPrefs.Save();
            }

        }
        #endregion
        #region f2

        if (lvlp2)
        {
            int levelMax1 = PlayerPrefs.GetInt("levelMax1");
            if (_LevelNumber >= levelMax1)
            {
                PlayerPrefs.SetInt("levelMax1", _LevelNumber + 1);
                PlayerPrefs.Save();
            }
        }
        #endregion
        #region f3

        if (lvlp3)
        {
            int levelMax2 = PlayerPrefs.GetInt("levelMax2");
            if (_LevelNumber >= levelMax2)
            {
                PlayerPrefs.SetInt("levelMax2", _LevelNumber + 1);
                PlayerPrefs.Save();
            }
        }
        #endregion
        #region f4

        if (lvlp4)
        {
            int levelMax3 = PlayerPrefs.GetInt("levelMax3");
            if (_LevelNumber >= levelMax3)
            {
                PlayerPrefs.SetInt("levelMax3", _LevelNumber + 1);
                PlayerPrefs.Save();
            }
        }
        #endregion
        #region f5

        if (lvlp5)
        {
            int levelMax4 = PlayerPrefs.GetInt("levelMax4");
            if (_LevelNumber >= levelMax4)
            {
                PlayerPrefs.SetInt("levelMax4", _LevelNumber + 1);
                PlayerPrefs.Save();
            }
        }
        #endregion

        _GameScreen1.SetActive(false);
        _GameScreen2.SetActive(false);
        _WinScreen.SetActive(true); 
        MiniMap.SetActive(false);

        scoret = 0;
        scoref = 0;
        score = 0;

        // Finishing drops the checkpoint, so the next attempt at this level starts from Start.
        DeleteCheckpoint ( );

		// The best time per level is kept under "best" + number and is replaced only by a strictly
		// faster run.
		if ( PlayerPrefs.HasKey ( "best" + _LevelNumber ) )
		{
			if ( _LevelTimer < PlayerPrefs.GetFloat ( "best" + _LevelNumber ) )
			{
				PlayerPrefs.SetFloat ( "best" + _LevelNumber, _LevelTimer );
				PlayerPrefs.Save ( );
			}
		}
		else
		{
			PlayerPrefs.SetFloat ( "best" + _LevelNumber, _LevelTimer );
			PlayerPrefs.Save ( );
		}

        // Copies the HUD time text, which holds the value Update last wrote during the run.
        _WinLabel.text = "" + _TimeLabel.text;

        if (ADManager.Instance)
        {
            ADManager.Instance.GamePlay();
            ADManager.Instance.HideBannerSmart();
            ADManager.Instance.ShowBannerTopLeft();
            ADManager.Instance.ShowBannerTopRight();
        }


    }

    public void LoadNextLevelButtonPress()
    {
       
        // LoadNextLevel raises _LevelNumber before returning, so the checks below see the new
        // level. zoomshow, set after the call, still takes effect because the load coroutine reads
        // it only after its waits.
        LoadNextLevel ( true );
        zoomshow = true;

        // Scenery switches only when play enters a new group: 9 is night, 17 forest, 25 city and
        // 33 snow.
        if (_LevelNumber == 9)
        {
            desert.SetActive(false);
            desertsky.SetActive(false);
            forest.SetActive(false);
            city.SetActive(false);
            snow.SetActive(false);
            night.SetActive(true);
            nightsky.SetActive(true);
        }

        if (_LevelNumber == 17)
        {
            night.SetActive(false);
            nightsky.SetActive(false);
            desert.SetActive(false);
            desertsky.SetActive(false);
            city.SetActive(false);
            snow.SetActive(false);
            forest.SetActive(true); 
        }

        if (_LevelNumber == 25)
        {
            night.SetActive(false);
            nightsky.SetActive(false);
            desert.SetActive(false);
            desertsky.SetActive(false);
            snow.SetActive(false);
            forest.SetActive(false); 
            city.SetActive(true);
        }
        if (_LevelNumber == 33)
        {
            night.SetActive(false);
            nightsky.SetActive(false);
            desert.SetActive(false);
            desertsky.SetActive(false);
            city.SetActive(false);
            snow.SetActive(true);   
                city.SetActive(false);
        }
    }

    public void LoadNextLevel ( )
    {
        // Overload with no parameter, for callers that pass no argument.
        LoadNextLevel ( true );
    }

    public void LoadNextLevel ( bool finished )
    {
        // Runs before the increment, so it removes the checkpoint of the level being left.
        DeleteCheckpoint ( );

        _CrashedScreen.SetActive ( false );
        _WinScreen.SetActive ( false );
        #region f1
    
        // Same unlock rule as in Finished, so a paid skip also opens the next level in the group.
        if (lvlp1)
        {
            int levelMax = PlayerPrefs.GetInt("levelMax");
            if (_LevelNumber >= levelMax)
            {
                PlayerPrefs.SetInt("levelMax", _LevelNumber + 1);
                PlayerPrefs.Save();
            }

        }
    #endregion
        #region f2

        if (lvlp2)
        {
            int levelMax1 = PlayerPrefs.GetInt("levelMax1");
            if (_LevelNumber >= levelMax1)
            {
                PlayerPrefs.SetInt("levelMax1", _LevelNumber + 1);
                PlayerPrefs.Save();
            }
        }
        #endregion
        #region f3

        if (lvlp3)
        {
            int levelMax2 = PlayerPrefs.GetInt("levelMax2");
            if (_LevelNumber >= levelMax2)
            {
                PlayerPrefs.SetInt("levelMax2", _LevelNumber + 1);
                PlayerPrefs.Save();
            }
        }
        #endregion
        #region f4

        if (lvlp4)
        {
            int levelMax3 = PlayerPrefs.GetInt("levelMax3");
            if (_LevelNumber >= levelMax3)
            {
                PlayerPrefs.SetInt("levelMax3", _LevelNumber + 1);
                PlayerPrefs.Save();
            }
        }
        #endregion
        #region f5

        if (lvlp5)
        {
            int levelMax4 = PlayerPrefs.GetInt("levelMax4");
            if (_LevelNumber >= levelMax4)
            {
                PlayerPrefs.SetInt("levelMax4", _LevelNumber + 1);
                PlayerPrefs.Save();
            }
        }
        #endregion

        _LevelNumber++;

        // The next mode begins: its flag takes over from the one before
        if (_LevelNumber == 9 || _LevelNumber == 17 || _LevelNumber == 25 || _LevelNumber == 33)
        {
            // Shifting the flags by one keeps them in step with the new group. Finishing level 8
            // with lvlp1 set moves to level 9 with only lvlp2 set.
            lvlp5 = lvlp4;
            lvlp4 = lvlp3;
            lvlp3 = lvlp2;
            lvlp2 = lvlp1;
            lvlp1 = false;
        }

		// The next level loads while it is at most _NumberLevels. With 40 levels, leaving level 40
		// gives 41, and the game returns to level select behind an opaque overlay.
		if ( _LevelNumber < _NumberLevels+1 )
		{
			LoadLevel ( _LevelNumber );
		}
		else
		{
			// Game Completed Screen

			_Overlay.gameObject.SetActive ( true );
			_Overlay.canvasRenderer.SetAlpha ( 0.01f );
			_Overlay.CrossFadeAlpha ( 1.0f, 0.0f, false );

			LoadLevelSelect ( );
		}
    }

    public void PausePressed ( )
    {
       
        // Pauses only at normal speed. At any other time scale, including 0 while paused, the call
        // resumes play instead.
        if (Time.timeScale == 1)
        {





            _PausedScreen.SetActive(true);

            _GameScreen1.SetActive(false);
            _GameScreen2.SetActive(false);


            // Scale 0 stops scaled time, which freezes physics, the level timer and the music
            // fades.
            Time.timeScale = 0;


            if (ADManager.Instance)
            {
                ADManager.Instance.GamePlay();
                ADManager.Instance.HideBannerSmart();
                ADManager.Instance.ShowBannerTopLeft();
                ADManager.Instance.ShowBannerTopRight();
            }
        }
        else
		{


            _PausedScreen.SetActive(false);
            _GameScreen2.SetActive(true);

            // Resuming restores normal speed and swaps the corner banners back for the smart
            // banner.
            Time.timeScale = 1;


            if (ADManager.Instance)
            {
                ADManager.Instance.HideBannerTopLeft();
                ADManager.Instance.HideBannerTopRight();
                ADManager.Instance.ShowBannerSmart();
            }
          
            _GameScreen1.SetActive(true);



        }
    }

    // ---------------------------------------------------------------------------------------------

    public void OnGround ( )
    {


        // Only stores the flag; these two methods are the only writers of _IsOnGround.
        _IsOnGround = true;
	}

    public void OffGround ( )
    {


        _IsOnGround = false;
    }

    public void AccelerateStart ( )
    {
		// Every control method only sets a flag on the current bike and does nothing when no bike
		// exists, such as on menu screens.
		if ( Motorcycle_Controller.Instance != null )
		{
			Motorcycle_Controller.Instance.accelerate = true;
		}
	}

	public void AccelerateStop ( )
	{
		if ( Motorcycle_Controller.Instance != null )
		{
			Motorcycle_Controller.Instance.accelerate = false;
		}
	}

    public void BrakeStart ( )
    {
		if ( Motorcycle_Controller.Instance != null )
		{
			Motorcycle_Controller.Instance.brake = true;
		}
	}

    public void SolidBrakeStart()
    {
        if (Motorcycle_Controller.Instance != null)
        {
            // Solidbrake is separate from brake, and the keyboard path never sets it.
            Motorcycle_Controller.Instance.Solidbrake = true;
        }
    }

    public void SolidBrakeStop()
    {
        if (Motorcycle_Controller.Instance != null)
        {
            Motorcycle_Controller.Instance.Solidbrake = false;
        }
    }
    public void BrakeStop ( )
    {


        if (Motorcycle_Controller.Instance != null)
		{
			Motorcycle_Controller.Instance.brake = false;
		}
	}

	// ---------------------------------------------------------------------------------------------

	public void LeftStart ( )
	{
		if ( Motorcycle_Controller.Instance != null )
		{


            Motorcycle_Controller.Instance.left = true;


            // leftORright is shared by both directions, and either stop clears it. While the other
            // key is still held, the keyboard path sets it again on the next frame.
            Motorcycle_Controller.Instance.leftORright = true;
		}
	}

	public void LeftStop ( )
	{
		if ( Motorcycle_Controller.Instance != null )
		{
			Motorcycle_Controller.Instance.left = false;
            Motorcycle_Controller.Instance.leftORright = false;
		}
	}

	public void RightStart ( )
	{
		if ( Motorcycle_Controller.Instance != null )
		{
			Motorcycle_Controller.Instance.right = true;
            Motorcycle_Controller.Instance.leftORright = true;
		}
	}

	public void RightStop ( )
	{
		if ( Motorcycle_Controller.Instance != null )
		{
			Motorcycle_Controller.Instance.right = false;
            Motorcycle_Controller.Instance.leftORright = false;
		}
	}

	// ---------------------------------------------------------------------------------------------

	IEnumerator FadeMusic ( bool fadeIn )
    {
        // Steps by scaled Time.deltaTime. A fade-in to 0.5 takes about half a second at time scale
        // 1 and does not move at 0. A fade-out runs until the volume reaches 0.
        if ( fadeIn )
        {
            while ( _MusicAudioSource.volume < 0.5f )
            {
                _MusicAudioSource.volume += Time.deltaTime;

                yield return new WaitForEndOfFrame ( );
            }
        }
        else
        {
            while ( _MusicAudioSource.volume > 0.0f )
            {
                _MusicAudioSource.volume -= Time.deltaTime;

                yield return new WaitForEndOfFrame ( );
            }
        }

		yield return null;
    }

	// ---------------------------------------------------------------------------------------------

	public void SoundButton ( )
	{
		// Toggles the global listener volume. Any value other than exactly 1 counts as muted and
		// is set back to 1, and both icon pairs change together.
		if ( AudioListener.volume == 1.0f )
		{
			AudioListener.volume = 0.0f;
            soundon.SetActive(false);
            soundoff.SetActive(true);
            soundon1.SetActive(false);
            soundoff1.SetActive(true);
        }
		else
		{
			AudioListener.volume = 1.0f;
            soundon.SetActive(true);
            soundoff.SetActive(false);
            soundon1.SetActive(true);
            soundoff1.SetActive(false);
        }
	}

    public void PlayButtonSound ( )
    {
        _SFXSource.PlayOneShot ( _ButtonClip );
    }

    public void PlayBoostSound()
    {
        _SFXSource.PlayOneShot(_BoostClip);
    }
    // ---------------------------------------------------------------------------------------------

    void DeleteCheckpoint ( )
	{
		// The keys are built from _LevelNumber, so this must be called before that number changes.
		// It also resets the death counter and saves at once.
		_DeathCount = 0;

		PlayerPrefs.DeleteKey ( "recording distance" );
		PlayerPrefs.DeleteKey ( "recording" );
		PlayerPrefs.DeleteKey ( "currentTime" );
		PlayerPrefs.DeleteKey ( "CheckPoint" + _LevelNumber );
		PlayerPrefs.DeleteKey ( "CheckPointTime" + _LevelNumber );
		PlayerPrefs.Save ( );
	}

    #region startbutton

    public void startbuttonfunction()
    {
        // Started by name. It runs the same countdown as the inline branch of LoadLevelCoroutine.
        StartCoroutine("startfunction");
    }

    IEnumerator startfunction()
    {
        CanvasGroup cG = _GameScreen1.GetComponent<CanvasGroup>();
        cG.alpha = 1.0f;


        // Cleared so later reloads in this session count down without the prompt, until
        // LoadLevelSelect or RestartCourse sets it again.
        zoomshow = false;

        startbtn.SetActive(false);
        zoomcamerabtn.SetActive(false);


        yield return new WaitForEndOfFrame();

        _LoadingLabel.text = "3";

        yield return new WaitForEndOfFrame();

        _SFXSource.PlayOneShot(_ButtonClip);

        yield return new WaitForSeconds(1.0f);

        _LoadingLabel.text = "2";
        _SFXSource.PlayOneShot(_ButtonClip);

        yield return new WaitForSeconds(1.0f);

        _LoadingLabel.text = "1";
        _SFXSource.PlayOneShot(_ButtonClip);

        _GameScreen1.SetActive(true);

        yield return new WaitForSeconds(1.0f);


        _SFXSource.PlayOneShot(_CountDownClip);

        _LoadingLabel.text = "GO";

        _Overlay.gameObject.SetActive(false);

        if (Motorcycle_Controller.Instance != null)
        {
            Motorcycle_Controller.Instance.UnFreezeWheels();
        }

        _GameScreen2.SetActive(true);
        MiniMap.SetActive(true);
        _LoadScreen.SetActive(false);
        if (ADManager.Instance)
        {
            ADManager.Instance.ShowBannerSmart();
        }
    }

    #endregion

    #region cameraZoom

    public void camerazoomfunctionOn()

    {

        _SFXSource.PlayOneShot(_ButtonClip);
        // zoom turns true only after the 0.5 s wait in zoomcall. The start button is hidden, so
        // zoom must be turned off before the race can start. The two camera controllers are
        // swapped by enabling one and disabling the other.
        StartCoroutine("zoomcall");

        zoomcamerabtn.SetActive(false);
        zoomcamerabtnOff.SetActive(true);
        startbtn.SetActive(false);

        playercamera.transform.GetComponent<CameraController>().enabled = false;
        playercamera.transform.GetComponent<CameraController1>().enabled = true;
    }

   public void camerazoomfunctionOff()

    {

        _SFXSource.PlayOneShot(_ButtonClip);
        // Clears zoom at once and restores the start button and the normal camera controller.
        zoom = false;

        zoomcamerabtn.SetActive(true);
        zoomcamerabtnOff.SetActive(false);
        startbtn.SetActive(true);

        playercamera.transform.GetComponent<CameraController>().enabled = true;
        playercamera.transform.GetComponent<CameraController1>().enabled = false;

    }

    IEnumerator zoomcall()
    {
        yield return new WaitForSeconds(0.5f);
        zoom = true;

    }

    #endregion

    #region mainmenubuttonsfunctions

    public void home()
    {
        _SFXSource.PlayOneShot(_ButtonClip);

        // Loads the scene named "loading", leaving this scene and its state.
        Application.LoadLevel("loading");
    }

    public void play()
    {
        _SFXSource.PlayOneShot(_ButtonClip);

        LoadLevelSelect();
    }

    public void rate()
    {
        _SFXSource.PlayOneShot(_ButtonClip);

        // Opens the app's store page outside the game.
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.bikeracer");
    }

    public void policy()
    {
        _SFXSource.PlayOneShot(_ButtonClip);

        // Opens the privacy policy page outside the game.
        Application.OpenURL("https://privacy.example/privacy-policy.html");
    }

    public void exit()
    {
        _SFXSource.PlayOneShot(_ButtonClip);

        _MainMenu.SetActive(false);
        exitpanel.SetActive(true);

        if (ADManager.Instance)
        {
            ADManager.Instance.Exit();
        }
    }

    public void yes()

    {
        _SFXSource.PlayOneShot(_ButtonClip);


        // Application.Quit has no effect when running in the Editor.
        Application.Quit();
    }

    public void no()
    {
        _SFXSource.PlayOneShot(_ButtonClip);

        _MainMenu.SetActive(true);
        exitpanel.SetActive(false);
    }

    public void setting()
    {
        _SFXSource.PlayOneShot(_ButtonClip);

        _MainMenu.SetActive(false);
        settingpanel.SetActive(true);
    }

    public void settingclose()
    {
        _SFXSource.PlayOneShot(_ButtonClip);

        _MainMenu.SetActive(true);
        settingpanel.SetActive(false);
    }
    #endregion

    public void mode1()
    {

        _SFXSource.PlayOneShot(_ButtonClip);

        // Each mode button builds its group's buttons, shows the matching scenery and sets only
        // its own lvlp flag. It also tints the shared stunt and hurdle materials, which changes
        // every object that uses them.
        StartCoroutine(PopulateLevelButtons());
        _ModeSelect.SetActive(false);
        _LevelSelect.SetActive(true);

        desert.SetActive(true);
        desertsky.SetActive(true);
        night.SetActive(false);
        nightsky.SetActive(false);
        forest.SetActive(false);
        city.SetActive(false);
        snow.SetActive(false);

        lvlp1 = true;
        lvlp2 = false;
        lvlp3 = false;
        lvlp4 = false;
        lvlp5 = false;

        stuntMat.color = new Color32(53, 32, 10, 255);

        hurdleMat1.color = new Color32(61, 35, 20, 255);
        hurdleMat2.color = new Color32(61, 35, 20, 255);

    }

    public void mode2()
    {
        _SFXSource.PlayOneShot(_ButtonClip);

        _ModeSelect.SetActive(false);
        _LevelSelect1.SetActive(true);
        // Second group: levels 9 to 16, with night scenery and lvlp2.
        StartCoroutine(PopulateLevelButtons1());

        desert.SetActive(false);
        desertsky.SetActive(false);
        night.SetActive(true);
        nightsky.SetActive(true);
        forest.SetActive(false);
        city.SetActive(false);
        snow.SetActive(false);

        lvlp2 = true;
        lvlp1 = false;
        lvlp3 = false;
        lvlp4 = false;
        lvlp5 = false;

        stuntMat.color = new Color32(137, 137, 137, 255);
        hurdleMat1.color = new Color32(25, 153, 0, 255);
        hurdleMat2.color = new Color32(25, 153, 0, 255);
    }

    public void mode3()
    {
        _SFXSource.PlayOneShot(_ButtonClip);

        _ModeSelect.SetActive(false);
        _LevelSelect2.SetActive(true);
        // Third group: levels 17 to 24, with forest scenery and lvlp3.
        StartCoroutine(PopulateLevelButtons2());

        desert.SetActive(false);
        desertsky.SetActive(false);
        night.SetActive(false);
        nightsky.SetActive(false);
        forest.SetActive(true);
        city.SetActive(false);
        snow.SetActive(false);

        lvlp3 = true;
        lvlp1 = false;
        lvlp2 = false;
        lvlp4 = false;
        lvlp5 = false;
        stuntMat.color = new Color32(57, 101, 16, 255);

        hurdleMat1.color = new Color32(131, 41, 0, 255);
        hurdleMat2.color = new Color32(131, 41, 0, 255);
    }

    public void mode4()
    {
        _SFXSource.PlayOneShot(_ButtonClip);

        _ModeSelect.SetActive(false);
        _LevelSelect3.SetActive(true);
        // Fourth group: levels 25 to 32, with city scenery and lvlp4.
        StartCoroutine(PopulateLevelButtons3());

        desert.SetActive(false);
        desertsky.SetActive(false);
        night.SetActive(false);
        nightsky.SetActive(false);
        forest.SetActive(false);
        city.SetActive(true);
        snow.SetActive(false);

        lvlp4 = true;
        lvlp1 = false;
        lvlp3 = false;
        lvlp2 = false;
        lvlp5 = false;
        stuntMat.color = new Color32(0, 81, 255, 255);

        hurdleMat1.color = new Color32(0, 181, 255, 255);
        hurdleMat2.color = new Color32(0, 181, 255, 255);
    }

    public void mode5()
    {
        _SFXSource.PlayOneShot(_ButtonClip);

        _ModeSelect.SetActive(false);
        _LevelSelect4.SetActive(true);
        // Fifth group: levels from 33 up to _NumberLevels, with snow scenery and lvlp5.
        StartCoroutine(PopulateLevelButtons4());

        desert.SetActive(false);
        desertsky.SetActive(false);
        night.SetActive(false);
        nightsky.SetActive(false);
        forest.SetActive(false);
        city.SetActive(false);
        snow.SetActive(true);

        lvlp5 = true;
        lvlp1 = false;
        lvlp3 = false;
        lvlp4 = false;
        lvlp2 = false;
        stuntMat.color = new Color32(115, 58, 6, 255);

        hurdleMat1.color = new Color32(208, 76, 0, 255);
        hurdleMat2.color = new Color32(208, 76, 0, 255);
    }

    public void modeback()
    {
        _SFXSource.PlayOneShot(_ButtonClip);

        // Goes back one step, from mode select to car select.
        _ModeSelect.SetActive(false);
        _CarSelect.SetActive(true);
        _CarSelectsidePanel.SetActive(true);
    }

    public void levelback1()
    {
        _SFXSource.PlayOneShot(_ButtonClip);

        _ModeSelect.SetActive(true);
        _LevelSelect.SetActive(false);

        // Every back press from a level list asks ADManager for an interstitial.
        if (ADManager.Instance)
        {
            ADManager.Instance.ShowInterstitial();
        }
    }

    public void levelback2()
    {
        _SFXSource.PlayOneShot(_ButtonClip);

        _ModeSelect.SetActive(true);
        _LevelSelect1.SetActive(false);
        if (ADManager.Instance)
        {
            ADManager.Instance.ShowInterstitial();
        }
    }

    public void levelback3()
    {
        _SFXSource.PlayOneShot(_ButtonClip);

        _ModeSelect.SetActive(true);
        _LevelSelect2.SetActive(false);
        if (ADManager.Instance)
        {
            ADManager.Instance.ShowInterstitial();
        }
    }

    public void levelback4()
    {
        _SFXSource.PlayOneShot(_ButtonClip);

        _ModeSelect.SetActive(true);
        _LevelSelect3.SetActive(false);
        if (ADManager.Instance)
        {
            ADManager.Instance.ShowInterstitial();
        }
    }

    public void levelback5()
    {
        _SFXSource.PlayOneShot(_ButtonClip);

        _ModeSelect.SetActive(true);
        _LevelSelect4.SetActive(false);
        if (ADManager.Instance)
        {
            ADManager.Instance.ShowInterstitial();
        }
    }

    public void Carback()
    {
        _SFXSource.PlayOneShot(_ButtonClip);

        _CarSelect.SetActive(false);
        _CarSelectsidePanel.SetActive(false);
        _MainMenu.SetActive(true);
    }

    public void bikespanelfuntion(int bikepanel)
    {

        _SFXSource.PlayOneShot(_ButtonClip);

        // bikeindex is stored even when no branch matches, and in that case no panel changes.
        // Panel 0 has no lock and is always selectable. Panels 1 to 12 read their "u" + index key,
        // where 1 means bought and hides bikelock[index - 1].
        bikeindex = bikepanel;
        if (bikepanel == 0)
        {
            bikespanel[0].SetActive(true);
            bikespanel[1].SetActive(false);
            bikespanel[2].SetActive(false);
            bikespanel[3].SetActive(false);
            bikespanel[4].SetActive(false);
            bikespanel[5].SetActive(false);
            bikespanel[6].SetActive(false);
            bikespanel[7].SetActive(false);
            bikespanel[8].SetActive(false);
            bikespanel[9].SetActive(false);
            bikespanel[10].SetActive(false);
            bikespanel[11].SetActive(false);
            bikespanel[12].SetActive(false);
            selectbtn.SetActive(true);
        }
        else if (bikepanel == 1)
        {
            bikespanel[0].SetActive(false);
            bikespanel[2].SetActive(false);
            bikespanel[3].SetActive(false);
            bikespanel[4].SetActive(false);
            bikespanel[5].SetActive(false);
            bikespanel[6].SetActive(false);
            bikespanel[7].SetActive(false);
            bikespanel[8].SetActive(false);
            bikespanel[9].SetActive(false);
            bikespanel[10].SetActive(false);
            bikespanel[1].SetActive(true);
            bikespanel[11].SetActive(false);
            bikespanel[12].SetActive(false);
            if (PlayerPrefs.GetInt("u1") == 1)
            {
                bikelock[0].SetActive(false);
                selectbtn.SetActive(true);
            }
            else
            {
                bikelock[0].SetActive(true);
                selectbtn.SetActive(false);
            }

        }
        else if (bikepanel == 2)
        {
            bikespanel[0].SetActive(false);
            bikespanel[1].SetActive(false);
            bikespanel[3].SetActive(false);
            bikespanel[4].SetActive(false);
            bikespanel[5].SetActive(false);
            bikespanel[6].SetActive(false);
            bikespanel[7].SetActive(false);
            bikespanel[8].SetActive(false);
            bikespanel[9].SetActive(false);
            bikespanel[10].SetActive(false);
            bikespanel[2].SetActive(true);
            bikespanel[11].SetActive(false);
            bikespanel[12].SetActive(false);
            if (PlayerPrefs.GetInt("u2") == 1)
            {
                bikelock[1].SetActive(false);
                selectbtn.SetActive(true);
            }
            else
            {
                bikelock[1].SetActive(true);
                selectbtn.SetActive(false);
            }
        }
        else if (bikepanel == 3)
        {
            bikespanel[0].SetActive(false);
            bikespanel[1].SetActive(false);
            bikespanel[2].SetActive(false);
            bikespanel[4].SetActive(false);
            bikespanel[5].SetActive(false);
            bikespanel[6].SetActive(false);
            bikespanel[7].SetActive(false);
            bikespanel[8].SetActive(false);
            bikespanel[9].SetActive(false);
            bikespanel[10].SetActive(false);
            bikespanel[3].SetActive(true);
            bikespanel[11].SetActive(false);
            bikespanel[12].SetActive(false);
            if (PlayerPrefs.GetInt("u3") == 1)
            {
                bikelock[2].SetActive(false);
                selectbtn.SetActive(true);
            }
            else
            {
                bikelock[2].SetActive(true);
                selectbtn.SetActive(false);
            }


        }
        else if (bikepanel == 4)
        {
            bikespanel[0].SetActive(false);
            bikespanel[1].SetActive(false);
            bikespanel[2].SetActive(false);
            bikespanel[3].SetActive(false);
            bikespanel[5].SetActive(false);
            bikespanel[6].SetActive(false);
            bikespanel[7].SetActive(false);
            bikespanel[8].SetActive(false);
            bikespanel[9].SetActive(false);
            bikespanel[10].SetActive(false);
            bikespanel[4].SetActive(true);
            bikespanel[11].SetActive(false);
            bikespanel[12].SetActive(false);
            if (PlayerPrefs.GetInt("u4") == 1)
            {
                bikelock[3].SetActive(false);
                selectbtn.SetActive(true);
            }
            else
            {
                bikelock[3].SetActive(true);
                selectbtn.SetActive(false);
            }

        }
        else if (bikepanel == 5)
        {
            bikespanel[0].SetActive(false);
            bikespanel[1].SetActive(false);
            bikespanel[2].SetActive(false);
            bikespanel[3].SetActive(false);
            bikespanel[4].SetActive(false);
            bikespanel[6].SetActive(false);
            bikespanel[7].SetActive(false);
            bikespanel[8].SetActive(false);
            bikespanel[9].SetActive(false);
            bikespanel[10].SetActive(false);
            bikespanel[5].SetActive(true);
            bikespanel[11].SetActive(false);
            bikespanel[12].SetActive(false);
            if (PlayerPrefs.GetInt("u5") == 1)
            {
                bikelock[4].SetActive(false);
                selectbtn.SetActive(true);
            }
            else
            {
                bikelock[4].SetActive(true);
                selectbtn.SetActive(false);
            }

        }
        else if (bikepanel == 6)
        {
            bikespanel[0].SetActive(false);
            bikespanel[1].SetActive(false);
            bikespanel[2].SetActive(false);
            bikespanel[3].SetActive(false);
            bikespanel[4].SetActive(false);
            bikespanel[5].SetActive(false);
            bikespanel[7].SetActive(false);
            bikespanel[8].SetActive(false);
            bikespanel[9].SetActive(false);
            bikespanel[10].SetActive(false);
            bikespanel[6].SetActive(true);
            bikespanel[11].SetActive(false);
            bikespanel[12].SetActive(false);
            if (PlayerPrefs.GetInt("u6") == 1)
            {
                bikelock[5].SetActive(false);
                selectbtn.SetActive(true);
            }
            else
            {
                bikelock[5].SetActive(true);
                selectbtn.SetActive(false);
            }

        }
        else if (bikepanel == 7)
        {
            bikespanel[0].SetActive(false);
            bikespanel[1].SetActive(false);
            bikespanel[2].SetActive(false);
            bikespanel[3].SetActive(false);
            bikespanel[4].SetActive(false);
            bikespanel[5].SetActive(false);
            bikespanel[6].SetActive(false);
            bikespanel[8].SetActive(false);
            bikespanel[9].SetActive(false);
            bikespanel[10].SetActive(false);
            bikespanel[7].SetActive(true);
            bikespanel[11].SetActive(false);
            bikespanel[12].SetActive(false);
            if (PlayerPrefs.GetInt("u7") == 1)
            {
                bikelock[6].SetActive(false);
                selectbtn.SetActive(true);
            }
            else
            {
                bikelock[6].SetActive(true);
                selectbtn.SetActive(false);
            }

        }
        else if (bikepanel == 8)
        {
            bikespanel[0].SetActive(false);
            bikespanel[1].SetActive(false);
            bikespanel[2].SetActive(false);
            bikespanel[3].SetActive(false);
            bikespanel[4].SetActive(false);
            bikespanel[5].SetActive(false);
            bikespanel[6].SetActive(false);
            bikespanel[7].SetActive(false);
            bikespanel[9].SetActive(false);
            bikespanel[10].SetActive(false);
            bikespanel[8].SetActive(true);
            bikespanel[11].SetActive(false);
            bikespanel[12].SetActive(false);
            if (PlayerPrefs.GetInt("u8") == 1)
            {
                bikelock[7].SetActive(false);
                selectbtn.SetActive(true);
            }
            else
            {
                bikelock[7].SetActive(true);
                selectbtn.SetActive(false);
            }

        }
        else if (bikepanel == 9)
        {
            bikespanel[0].SetActive(false);
            bikespanel[1].SetActive(false);
            bikespanel[2].SetActive(false);
            bikespanel[3].SetActive(false);
            bikespanel[4].SetActive(false);
            bikespanel[5].SetActive(false);
            bikespanel[6].SetActive(false);
            bikespanel[7].SetActive(false);
            bikespanel[8].SetActive(false);
            bikespanel[10].SetActive(false);
            bikespanel[9].SetActive(true);
            bikespanel[11].SetActive(false);
            bikespanel[12].SetActive(false);
            if (PlayerPrefs.GetInt("u9") == 1)
            {
                bikelock[8].SetActive(false);
                selectbtn.SetActive(true);
            }
            else
            {
                bikelock[8].SetActive(true);
                selectbtn.SetActive(false);
            }

        }
        else if (bikepanel == 10)
        {
            bikespanel[0].SetActive(false);
            bikespanel[1].SetActive(false);
            bikespanel[2].SetActive(false);
            bikespanel[3].SetActive(false);
            bikespanel[4].SetActive(false);
            bikespanel[5].SetActive(false);
            bikespanel[6].SetActive(false);
            bikespanel[7].SetActive(false);
            bikespanel[8].SetActive(false);
            bikespanel[9].SetActive(false);
            bikespanel[10].SetActive(true);
            bikespanel[11].SetActive(false);
            bikespanel[12].SetActive(false);
            if (PlayerPrefs.GetInt("u10") == 1)
            {
                bikelock[9].SetActive(false);
                selectbtn.SetActive(true);
            }
            else
            {
                bikelock[9].SetActive(true);
                selectbtn.SetActive(false);
            }

        }
        else if (bikepanel == 11)
        {
            bikespanel[0].SetActive(false);
            bikespanel[1].SetActive(false);
            bikespanel[2].SetActive(false);
            bikespanel[3].SetActive(false);
            bikespanel[4].SetActive(false);
            bikespanel[5].SetActive(false);
            bikespanel[6].SetActive(false);
            bikespanel[7].SetActive(false);
            bikespanel[8].SetActive(false);
            bikespanel[9].SetActive(false);
            bikespanel[10].SetActive(false);
            bikespanel[11].SetActive(true);
            bikespanel[12].SetActive(false);
            if (PlayerPrefs.GetInt("u11") == 1)
            {
                bikelock[10].SetActive(false);
                selectbtn.SetActive(true);
            }
            else
            {
                bikelock[10].SetActive(true);
                selectbtn.SetActive(false);
            }

        }
        else if (bikepanel == 12)
        {
            bikespanel[0].SetActive(false);
            bikespanel[1].SetActive(false);
            bikespanel[2].SetActive(false);
            bikespanel[3].SetActive(false);
            bikespanel[4].SetActive(false);
            bikespanel[5].SetActive(false);
            bikespanel[6].SetActive(false);
            bikespanel[7].SetActive(false);
            bikespanel[8].SetActive(false);
            bikespanel[9].SetActive(false);
            bikespanel[10].SetActive(false);
            bikespanel[11].SetActive(false);
            bikespanel[12].SetActive(true);
            if (PlayerPrefs.GetInt("u12") == 1)
            {
                bikelock[11].SetActive(false);
                selectbtn.SetActive(true);
            }
            else
            {
                bikelock[11].SetActive(true);
                selectbtn.SetActive(false);
            }

        }
    }

   
    public void Carplay()
    {
        _SFXSource.PlayOneShot(_ButtonClip);

        // Indexes outside 0 to 12 leave the previously chosen prefab in place.
        if (bikeindex == 0)
        {
            _MotorCyclePrefab = _MotoPrefab;
        }
        else if (bikeindex == 1)
        {
            _MotorCyclePrefab = _MotoPrefab1;
        }
        else if (bikeindex == 2)
        {
            _MotorCyclePrefab = _MotoPrefab2;
        }
        else if (bikeindex == 3)
        {
            _MotorCyclePrefab = _MotoPrefab3;
        }
        else if (bikeindex == 4)
        {
            _MotorCyclePrefab = _MotoPrefab4;
        }
        else if (bikeindex == 5)
        {
            _MotorCyclePrefab = _MotoPrefab5;
        }
        else if (bikeindex == 6)
        {
            _MotorCyclePrefab = _MotoPrefab6;
        }
        else if (bikeindex == 7)
        {
            _MotorCyclePrefab = _MotoPrefab7;
        }
        else if (bikeindex == 8)
        {
            _MotorCyclePrefab = _MotoPrefab8;
        }
        else if (bikeindex == 9)
        {
            _MotorCyclePrefab = _MotoPrefab9;
        }
        else if (bikeindex == 10)
        {
            _MotorCyclePrefab = _MotoPrefab10;
        }
        else if (bikeindex == 11)
        {
            _MotorCyclePrefab = _MotoPrefab11;
        }
        else if (bikeindex == 12)
        {
            _MotorCyclePrefab = _MotoPrefab12;
        }

        // After picking a bike, car select closes and mode select opens.
        _CarSelect.SetActive(false);
        _CarSelectsidePanel.SetActive(false);
        _ModeSelect.SetActive(true);
    }

    public void carunlock1()
    {
        _SFXSource.PlayOneShot(_ButtonClip);

        // Acts on the first of panels 1 to 12 that is active; panel 0 has no price and is skipped.
        // Prices rise from 700 for bike 1 to 25000 for bike 12.
        if (bikespanel[1].activeInHierarchy)
        {

            // Example: 900 coins buy bike 1 and leave 200. With 600 coins, the cash-fail panel
            // opens and the side panel hides until cashpanelclose or a tab switch.
            if (coins >= 700)
            {
                PlayerPrefs.SetInt("u1", 1);
                coins = coins - 700;
                PlayerPrefs.SetFloat("highscore", coins);
                cointextStore.text = "" + PlayerPrefs.GetFloat("highscore");
                bikelock[0].SetActive(false);
                selectbtn.SetActive(true);
            }
            else
            {

                cashfailpanel.SetActive(true);
                _CarSelectsidePanel.SetActive(false);
            }
        }
        else if (bikespanel[2].activeInHierarchy)
        {

            if (coins >= 1500)
            {
                PlayerPrefs.SetInt("u2", 1);
                coins = coins - 1500;
                PlayerPrefs.SetFloat("highscore", coins);
                cointextStore.text = "" + PlayerPrefs.GetFloat("highscore");
                bikelock[1].SetActive(false);
                selectbtn.SetActive(true);
            }
            else
            {

                cashfailpanel.SetActive(true);
                _CarSelectsidePanel.SetActive(false);
            }
        }
        else if (bikespanel[3].activeInHierarchy)
        {

            if (coins >= 2000)
            {
                PlayerPrefs.SetInt("u3", 1);
                coins = coins - 2000;
                PlayerPrefs.SetFloat("highscore", coins);
                cointextStore.text = "" + PlayerPrefs.GetFloat("highscore");
                bikelock[2].SetActive(false);
                selectbtn.SetActive(true);
            }
            else
            {

                cashfailpanel.SetActive(true);
                _CarSelectsidePanel.SetActive(false);
            }
        }
        else if (bikespanel[4].activeInHierarchy)
        {

            if (coins >= 2500)
            {
                PlayerPrefs.SetInt("u4", 1);
                coins = coins - 2500;
                PlayerPrefs.SetFloat("highscore", coins);
                cointextStore.text = "" + PlayerPrefs.GetFloat("highscore");
                bikelock[3].SetActive(false);
                selectbtn.SetActive(true);
            }
            else
            {

                cashfailpanel.SetActive(true);
                _CarSelectsidePanel.SetActive(false);
            }
        }
        else if (bikespanel[5].activeInHierarchy)
        {

            if (coins >= 3500)
            {
                PlayerPrefs.SetInt("u5", 1);
                coins = coins - 3500;
                PlayerPrefs.SetFloat("highscore", coins);
                cointextStore.text = "" + PlayerPrefs.GetFloat("highscore");
                bikelock[4].SetActive(false);
                selectbtn.SetActive(true);
            }
            else
            {

                cashfailpanel.SetActive(true);
                _CarSelectsidePanel.SetActive(false);
            }
        }
        else if (bikespanel[6].activeInHierarchy)
        {

            if (coins >= 5000)
            {
                PlayerPrefs.SetInt("u6", 1);
                coins = coins - 5000;
                PlayerPrefs.SetFloat("highscore", coins);
                cointextStore.text = "" + PlayerPrefs.GetFloat("highscore");
                bikelock[5].SetActive(false);
                selectbtn.SetActive(true);
            }
            else
            {

                cashfailpanel.SetActive(true);
                _CarSelectsidePanel.SetActive(false);
            }
        }
        else if (bikespanel[7].activeInHierarchy)
        {

            if (coins >= 7000)
            {
                PlayerPrefs.SetInt("u7", 1);
                coins = coins - 7000;
                PlayerPrefs.SetFloat("highscore", coins);
                cointextStore.text = "" + PlayerPrefs.GetFloat("highscore");
                bikelock[6].SetActive(false);
                selectbtn.SetActive(true);
            }
            else
            {

                cashfailpanel.SetActive(true);
                _CarSelectsidePanel.SetActive(false);
            }
        }
        else if (bikespanel[8].activeInHierarchy)
        {

            if (coins >= 9000)
            {
                PlayerPrefs.SetInt("u8", 1);
                coins = coins - 9000;
                PlayerPrefs.SetFloat("highscore", coins);
                cointextStore.text = "" + PlayerPrefs.GetFloat("highscore");
                bikelock[7].SetActive(false);
                selectbtn.SetActive(true);
            }
            else
            {

                cashfailpanel.SetActive(true);
                _CarSelectsidePanel.SetActive(false);
            }
        }
        else if (bikespanel[9].activeInHierarchy)
        {

            if (coins >= 12000)
            {
                PlayerPrefs.SetInt("u9", 1);
                coins = coins - 12000;
                PlayerPrefs.SetFloat("highscore", coins);
                cointextStore.text = "" + PlayerPrefs.GetFloat("highscore");
                bikelock[8].SetActive(false);
                selectbtn.SetActive(true);
            }
            else
            {

                cashfailpanel.SetActive(true);
                _CarSelectsidePanel.SetActive(false);
            }
        }
        else if (bikespanel[10].activeInHierarchy)
        {

            if (coins >= 15000)
            {
                PlayerPrefs.SetInt("u10", 1);
                coins = coins - 15000;
                PlayerPrefs.SetFloat("highscore", coins);
                cointextStore.text = "" + PlayerPrefs.GetFloat("highscore");
                bikelock[9].SetActive(false);
                selectbtn.SetActive(true);
            }
            else
            {

                cashfailpanel.SetActive(true);
                _CarSelectsidePanel.SetActive(false);
            }
        }
        else if (bikespanel[11].activeInHierarchy)
        {

            if (coins >= 20000)
            {
                PlayerPrefs.SetInt("u11", 1);
                coins = coins - 20000;
                PlayerPrefs.SetFloat("highscore", coins);
                cointextStore.text = "" + PlayerPrefs.GetFloat("highscore");
                bikelock[10].SetActive(false);
                selectbtn.SetActive(true);
            }
            else
            {

                cashfailpanel.SetActive(true);
                _CarSelectsidePanel.SetActive(false);
            }
        }
        else if (bikespanel[12].activeInHierarchy)
        {

            if (coins >= 25000)
            {
                PlayerPrefs.SetInt("u12", 1);
                coins = coins - 25000;
                PlayerPrefs.SetFloat("highscore", coins);
                cointextStore.text = "" + PlayerPrefs.GetFloat("highscore");
                bikelock[11].SetActive(false);
                selectbtn.SetActive(true);
            }
            else
            {

                cashfailpanel.SetActive(true);
                _CarSelectsidePanel.SetActive(false);
            }
        }
    }
    public void storeTab()
    {
        _SFXSource.PlayOneShot(_ButtonClip);

        // Closes the cash-fail panel and shows the bike tab. inappTab does the reverse and shows
        // the coin tab.
        cashfailpanel.SetActive(false);
        cointab.SetActive(false);
        biketab.SetActive(true);
        _CarSelectsidePanel.SetActive(true);
    }

    public void inappTab()
    {
        _SFXSource.PlayOneShot(_ButtonClip);

        biketab.SetActive(false);
        _CarSelectsidePanel.SetActive(false);
        cashfailpanel.SetActive(false);
        cointab.SetActive(true);
    }
    public void cashpanelclose()
    {
        _SFXSource.PlayOneShot(_ButtonClip);

        cashfailpanel.SetActive(false);
        _CarSelectsidePanel.SetActive(true);
    }

    public void finishbtn()
    {
        // Sets a static flag on BodyTrigger; nothing in this class reads it.
        BodyTrigger.finish = true;
    }
}
