/*
 * Keeps one persistent manager for Play Games sign-in, leaderboard scores and achievement unlocks.
 * Awake keeps only the object that GameObject.Find returns for "GoogleGamesManager", marks it to
 * survive scene loads and initialises PlayGameServices. Start copies the codes entered in the
 * inspector from GoogleServiceSettings into the numbered LB_ and ACH_ fields, and signs out any
 * session that is still open. Update polls the TryLoginNow, TryLogoutNow and SendScore flags and
 * raycasts left clicks from the UI camera to buttons found by object name. SendScoresNow and
 * UnlockAchievementNow build a field name and read the code back by reflection, while
 * CheckAchievements tests SaveScore.Instance counters to choose which numbered achievements to
 * unlock. Every PlayGameServices call sits behind Constants.USE_GOOGLE_SERVICES.
 */
using UnityEngine;


public class GoogleScript : MonoBehaviour
{

    /// <summary>
    /// Holds the clone of the selected car that CheckAchievements finds in the CustomizeMenu scene.
    /// Its Bought_ flags are read from it by reflection. It is found again on each such check.
    /// </summary>
    GameObject TempCar;
    public bool SendScore; // We use this to ask if they want to send the score
    public bool UnlockAchievement; //This one for unlocking an Achievemet
    public int ACH_Unlock_ID;   // Just Set with ID you want 
    /// <summary>
    /// Set by other code to request a sign-in. Update clears it on the next frame whether or not
    /// authenticate is called, so each request is handled once.
    /// </summary>
    public bool TryLoginNow;
    /// <summary>
    /// Works like TryLoginNow, but signs out, and only when a session is open.
    /// </summary>
    public bool TryLogoutNow;

    /// <summary>
    /// Looked up by the name "UICamera" in Start, and again in Update whenever it compares equal to
    /// null, which includes a camera object that has been destroyed.
    /// </summary>
    Camera UICam;
    public AudioClip AchievementUnlocked;
    /// <summary>
    /// Start replaces this with a new AudioSource added to the main camera, so
    /// UnlockAchievementSound always plays through that source and not through one assigned in the
    /// inspector.
    /// </summary>
    public AudioSource AchievementUnlockedSource;

    /// <summary>
    /// Group of code strings edited in the inspector. SetAllCodes copies each one into a numbered
    /// LB_ or ACH_ field, and the rest of the class uses that numbering, not these names.
    /// </summary>
    [System.Serializable]
    public class GoogleServicesSet
    {
        /// <summary>
        /// SetAllCodes never reads this; it only carries a heading string in the serialized group.
        /// </summary>
        public string _1 = "Leaderboard/Achievement Codes";
        /// <summary>
        /// Leaderboard_1 to Leaderboard_4 become LB_1 to LB_4, so the leaderboard a score goes to
        /// is chosen by SaveScore.Instance.PlayArea 1 to 4.
        /// </summary>
        public string Leaderboard_1 = "";
        public string Leaderboard_2 = "";
        public string Leaderboard_3 = "";
        public string Leaderboard_4 = "";
        /// <summary>
        /// FinArea1 to FinArea4 become ACH_1 to ACH_4. CheckAchievements unlocks them by passing
        /// PlayArea itself as the ID.
        /// </summary>
        public string FinArea1 = "";
        public string FinArea2 = "";
        public string FinArea3 = "";
        public string FinArea4 = "";
        /// <summary>
        /// The five star entries become ACH_5 to ACH_9. They unlock when TotalStarsCollected is
        /// exactly 50, 100, 150, 200 or 300.
        /// </summary>
        public string Stars50 = "";
        public string Stars100 = "";
        public string Stars150 = "";
        public string Stars200 = "";
        public string StarsAll = "";
        /// <summary>
        /// The Earn entries become ACH_10 to ACH_15. They unlock when Money reaches 10000, 20000,
        /// 40000, 60000, 80000 and 100000.
        /// </summary>
        public string Earn10k = "";
        public string Earn20k = "";
        public string Earn40k = "";
        public string Earn60k = "";
        public string Earn80k = "";
        public string Earn100k = "";
        public string FinAllAreas = "";
        public string BuyAllCars = "";
        public string BuyAllPaint = "";
        public string BuyAllDecals = "";
        public string BuyAllGlass = "";
        public string BuyLicensePlate = "";
        /// <summary>
        /// FinTutorial, FirstPlay and SpendFirstMoney become ACH_22, ACH_23 and ACH_24. Each one is
        /// tied to a flag that CheckAchievements clears once it has unlocked the achievement.
        /// </summary>
        public string FinTutorial = "";
        public string FirstPlay = "";
        public string SpendFirstMoney = "";
        /// <summary>
        /// The four Play entries become ACH_25 to ACH_28, in order.
        /// </summary>
        public string Play10LVL = "";
        public string Play20LVL = "";
        public string Play40LVL = "";
        public string Play80LVL = "";
        /// <summary>
        /// FlashBack3 to FlashBack12 become ACH_29 to ACH_32. They are compared with
        /// TotalUsedFlashback using &gt;=.
        /// </summary>
        public string FlashBack3 = "";
        public string FlashBack6 = "";
        public string FlashBack9 = "";
        public string FlashBack12 = "";
        /// <summary>
        /// SkipLevel3 to SkipLevel12 become ACH_33 to ACH_36. They are compared with
        /// TotalUsedLevelSkip.
        /// </summary>
        public string SkipLevel3 = "";
        public string SkipLevel6 = "";
        public string SkipLevel9 = "";
        public string SkipLevel12 = "";
        /// <summary>
        /// The ten Crash entries become ACH_37 to ACH_46. They are compared with TotalCarCrash.
        /// </summary>
        public string Crash1 = "";
        public string Crash5 = "";
        public string Crash10 = "";
        public string Crash20 = "";
        public string Crash50 = "";
        public string Crash100 = "";
        public string Crash200 = "";
        public string Crash400 = "";
        public string Crash800 = "";
        public string Crash1000 = "";
    }
    /// <summary>
    /// The field is private but serialized, so the codes can be entered in the inspector. They only
    /// reach the LB_ and ACH_ fields when SetAllCodes runs.
    /// </summary>
    [SerializeField]
   GoogleServicesSet GoogleServiceSettings;
    /// <summary>
    /// The LB_ fields are public so that Type.GetField can find them by name in SendScoresNow.
    /// HideInInspector keeps them out of the inspector. Only LB_1 to LB_4 are assigned by
    /// SetAllCodes; the others keep the empty string.
    /// </summary>
    [HideInInspector]
    public string LB_1= "";
    [HideInInspector]
    public string LB_2 = "";
    [HideInInspector]
    public string LB_3 = "";
    [HideInInspector]
    public string LB_4 = "";
    [HideInInspector]
    public string LB_5 = "";
    [HideInInspector]
    public string LB_6 = "";
    [HideInInspector]
    public string LB_7 = "";
    [HideInInspector]
    public string LB_8 = "";
    [HideInInspector]
    public string LB_9 = "";
    [HideInInspector]
    public string LB_10 = "";

    [HideInInspector]
    public string LB_11 = "";
    [HideInInspector]
    public string LB_12 = "";
    [HideInInspector]
    public string LB_13 = "";
    [HideInInspector]
    public string LB_14 = "";
    [HideInInspector]
    public string LB_15 = "";
    [HideInInspector]
    public string LB_16 = "";
    [HideInInspector]
    public string LB_17 = "";
    [HideInInspector]
    public string LB_18 = "";
    [HideInInspector]
    public string LB_19 = "";
    [HideInInspector]
    public string LB_20 = "";

    /// <summary>
    /// The ACH_ fields are public so that UnlockAchievementNow can look them up by reflection; for
    /// example, ID 17 reads ACH_17. SetAllCodes assigns all 46 of them.
    /// </summary>
    [HideInInspector]
    public string ACH_1 = "";
    [HideInInspector]
    public string ACH_2 = "";            // these are google play game code
    [HideInInspector]
    public string ACH_3 = "";            // these are google play game code
    [HideInInspector]
    public string ACH_4 = "";            // these are google play game code
    [HideInInspector]
    public string ACH_5 = "";            // these are google play game code
    [HideInInspector]
    public string ACH_6 = "";            // these are google play game code
    [HideInInspector]
    public string ACH_7 = "";            // these are google play game code
    [HideInInspector]
    public string ACH_8 = "";            // these are google play game code
    [HideInInspector]
    public string ACH_9 = "";            // these are google play game code
    [HideInInspector]
    public string ACH_10 = "";

    [HideInInspector]
    public string ACH_11 = "";            // these are google play game code
    [HideInInspector]
    public string ACH_12 = "";            // these are google play game code
    [HideInInspector]
    public string ACH_13 = "";            // these are google play game code
    [HideInInspector]
    public string ACH_14 = "";            // these are google play game code
    [HideInInspector]
    public string ACH_15 = "";            // these are google play game code
    [HideInInspector]
    public string ACH_16 = "";            // these are google play game code
    [HideInInspector]
    public string ACH_17 = "";            // these are google play game code
    [HideInInspector]
    public string ACH_18 = "";            // these are google play game code
    [HideInInspector]
    public string ACH_19 = "";            // these are google play game code
    [HideInInspector]
    public string ACH_20 = "";
    [HideInInspector]
    public string ACH_21 = "";            // these are google play game code
    [HideInInspector]
    public string ACH_22 = "";            // these are google play game code
    [HideInInspector]
    public string ACH_23 = "";            // these are google play game code
    [HideInInspector]
    public string ACH_24 = "";            // these are google play game code
    [HideInInspector]
    public string ACH_25 = "";            // these are google play game code
    [HideInInspector]
    public string ACH_26 = "";            // these are google play game code
    [HideInInspector]
    public string ACH_27 = "";            // these are google play game code
    [HideInInspector]
    public string ACH_28 = "";            // these are google play game code
    [HideInInspector]
    public string ACH_29 = "";            // these are google play game code
    [HideInInspector]
    public string ACH_30 = "";

    [HideInInspector]
    public string ACH_31 = "";            // these are google play game code
    [HideInInspector]
    public string ACH_32 = "";            // these are google play game code
    [HideInInspector]
    public string ACH_33 = "";            // these are google play game code
    [HideInInspector]
    public string ACH_34 = "";            // these are google play game code
    [HideInInspector]
    public string ACH_35 = "";            // these are google play game code
    [HideInInspector]
    public string ACH_36 = "";            // these are google play game code
    [HideInInspector]
    public string ACH_37 = "";            // these are google play game code
    [HideInInspector]
    public string ACH_38 = "";            // these are google play game code
    [HideInInspector]
    public string ACH_39 = "";            // these are google play game code
    [HideInInspector]
    public string ACH_40 = "";
    [HideInInspector]
    public string ACH_41 = "";            // these are google play game code
    [HideInInspector]
    public string ACH_42 = "";            // these are google play game code
    [HideInInspector]
    public string ACH_43 = "";            // these are google play game code
    [HideInInspector]
    public string ACH_44 = "";            // these are google play game code
    [HideInInspector]
    public string ACH_45 = "";           // these are google play game code
    [HideInInspector]
    public string ACH_46 = "";           // these are google play game code


    /// <summary>
    /// Each call adds another AudioSource to the object of Camera.main and returns it set for a
    /// single non-looping clip with no Doppler shift. The volume defaults to 0.5. Camera.main must
    /// exist at the time of the call.
    /// </summary>
    private AudioSource SetUpEngineAudioSource(AudioClip clip, float vol = 0.5f)
    {
        AudioSource source = Camera.main.gameObject.AddComponent<AudioSource>();
        source.clip = clip;
        source.volume = vol;
        source.loop = false;
        source.minDistance = 5;
        source.dopplerLevel = 0;
        return source;
    }    

    void Start()
    {
        // Runs before the services check, so the unlock sound source is created even when Google
        // services are switched off.
        AchievementUnlockedSource = SetUpEngineAudioSource(AchievementUnlocked);
       // Needs an object named UICamera in the starting scene; .camera is the shorthand accessor
       // for its Camera component.
       UICam = GameObject.Find("UICamera").camera;
        if (Constants.USE_GOOGLE_SERVICES)
        {
            // Must run before any submit or unlock, because the LB_ and ACH_ fields start as empty
            // strings.
            SetAllCodes();
            // check to see if user is alredy logged in that means they closed right away it the last game, this is to
            // solve problem the Log Out didnt show up
            if (PlayGameServices.isSignedIn())
            {
                    PlayGameServices.signOut();
            }
        }
        else
        {
            // With services off, the first-login prompt is hidden. GameObject.Find only returns
            // active objects, so FirstLogin has to be active in the scene at this point.
            GameObject FirstLogin = GameObject.Find("FirstLogin");
            FirstLogin.SetActive(false);
        }

    }

    void Awake()
    {
        // Keeps a single manager. Any instance other than the active object that Find returns
        // first for "GoogleGamesManager" destroys itself, for example a second copy that arrives
        // with a later scene.
        if (GameObject.Find("GoogleGamesManager") != this.gameObject)
        {
            // Destroy this gameObject
            Destroy(this.gameObject);
            // Returning here stops a duplicate from calling DontDestroyOnLoad or init. Destroy
            // only takes effect at the end of the frame.
            return;
        }
        DontDestroyOnLoad(transform.gameObject);
        if (Constants.USE_GOOGLE_SERVICES)
        {
            PlayGameServices.enableDebugLog(true);
            // Only the surviving instance reaches this call, and it runs before that instance's
            // Start. The client ID and the three boolean arguments are passed through unchanged.
            PlayGameServices.init("YOUR_CLIENT_ID.apps.googleusercontent.com", true, true, true);
        }
    }
    //Begin Frame
    void Update()
    {
        if (TryLoginNow)
        {
            TryLoginNow = false;
            if (Constants.USE_GOOGLE_SERVICES && !PlayGameServices.isSignedIn())
            {
                PlayGameServices.authenticate();
                // LoginGooglePlus = 1 records that the player chose to sign in. CheckAchievements
                // and the SendScore block below only act while this preference is 1.
                PlayerPrefs.SetInt("LoginGooglePlus", 1);
                // Achievements are checked again right after the sign-in request, so unlocks
                // earned before signing in are sent.
                CheckAchievements();
            }
        }
        if (TryLogoutNow)
        {
            TryLogoutNow = false;
            if (Constants.USE_GOOGLE_SERVICES && PlayGameServices.isSignedIn())
            {
                PlayGameServices.signOut();
            }
        }
        if (UICam == null)
        {
            // Finds the camera again when the stored reference is null.
            UICam = GameObject.Find("UICamera").camera;
        }
        // The ray is built every frame, but the raycast only runs on the frame the left button
        // goes down, because && short-circuits.
        Ray ray = UICam.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit = new RaycastHit();
        // Casts up to 1000 units. Each handler below is picked by the exact name of the object
        // that was hit, so renaming a button object cuts it off from its handler.
        if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit, 1000))
        {
            Debug.Log(hit.transform.name);
            // A signed-in player sees the achievement list; otherwise the click starts a sign-in
            // instead.
            if (hit.transform.name == "ach_btn")
            {
                if (Constants.USE_GOOGLE_SERVICES)
                {
                    if (PlayGameServices.isSignedIn())
                    {
                        PlayGameServices.showAchievements();
                    }
                    else
                    {
                        PlayGameServices.authenticate();
                        PlayerPrefs.SetInt("LoginGooglePlus", 1);
                        CheckAchievements();
                    }
                }

            }
            if (hit.transform.name == "Send_btn")
            {
                // Only acts in the "high" game mode. Setting SendScore passes the submission on to
                // the SendScore block later in this same Update.
                if (SaveScore.Instance.game_mode == "high")
                {
                    if (Constants.USE_GOOGLE_SERVICES)
                    {
                        if (PlayGameServices.isSignedIn())
                        {
                            SendScore = true;
                        }
                        else
                        {
                            PlayGameServices.authenticate();
                            PlayerPrefs.SetInt("LoginGooglePlus", 1);
                            CheckAchievements();
                        }
                    }

                }
            }
            // Works like the achievements button, but opens the leaderboards.
            if (hit.transform.name == "Menu_Highscore_Button")
            {
                if (Constants.USE_GOOGLE_SERVICES)
                {
                    if (PlayGameServices.isSignedIn())
                    {
                        PlayGameServices.showLeaderboards();
                    }
                    else
                    {
                        PlayGameServices.authenticate();
                        PlayerPrefs.SetInt("LoginGooglePlus", 1);
                        CheckAchievements();
                    }
                }
            }
            if (hit.transform.name == "LoginYes")
            {
                if (Constants.USE_GOOGLE_SERVICES)
                {
                    GameObject FirstLogin = GameObject.Find("FirstLogin");
                    // Hides the prompt, records the opt-in before calling authenticate, then
                    // checks achievements.
                    FirstLogin.SetActive(false);

                    PlayerPrefs.SetInt("LoginGooglePlus", 1);
                    PlayGameServices.authenticate();
                    CheckAchievements();

                }
            }
            if (hit.transform.name == "LoginNo")
            {
                if (Constants.USE_GOOGLE_SERVICES)
                {
                    // Declining only hides the prompt. LoginGooglePlus is left as it was, so later
                    // score requests are held until the player opts in.
                    GameObject FirstLogin = GameObject.Find("FirstLogin");
                    FirstLogin.SetActive(false);
                }
            }
        }
        // Acts only after the player has opted in. While LoginGooglePlus is not 1, SendScore stays
        // true and is tested again every frame.
        if (SendScore)
        {
            if (PlayerPrefs.GetInt("LoginGooglePlus") == 1)
            {
                if (Constants.USE_GOOGLE_SERVICES)
                {
                    if (PlayGameServices.isSignedIn())
                    {
                        SendScoresNow();
                    }
                    else
                    {
                        PlayGameServices.authenticate();
                        PlayerPrefs.SetInt("LoginGooglePlus", 1);

                        // isSignedIn is checked again straight after authenticate. Both branches
                        // end by calling SendScoresNow.
                        if (PlayGameServices.isSignedIn())
                        {
                            SendScoresNow();
                        }
                        else
                        {
                            //let them log in again
                            PlayGameServices.authenticate();
                            PlayerPrefs.SetInt("LoginGooglePlus", 1);

                            SendScoresNow();
                        }
                        CheckAchievements();
                    }

                }
                // Cleared after one attempt, so a single request leads to at most one submission.
                SendScore = false;
            }
        }
    }
    /// <summary>
    /// Submits SaveScore.Instance.current_score to the leaderboard code for the current play area.
    /// The callers in Update check sign-in first, but this method does not.
    /// </summary>
    public void SendScoresNow()
    {
        if (Constants.USE_GOOGLE_SERVICES)
        {
            // The leaderboard field is looked up by name through reflection, so
            // SaveScore.Instance.PlayArea must match an existing LB_ field: PlayArea 3 reads LB_3.
            // Renaming or removing an LB_ field fails only at run time, when GetField returns
            // null.
            PlayGameServices.submitScore((string)this.GetType().GetField("LB_" + SaveScore.Instance.PlayArea).GetValue(this), SaveScore.Instance.current_score);
        }
    }
    /// <summary>
    /// Turns an achievement number into its code through the ACH_ field of the same name; for
    /// example, ID 24 reads ACH_24, which SetAllCodes filled from SpendFirstMoney. IDs outside 1 to
    /// 46 have no field, so GetField returns null and GetValue then throws. The true flag is passed
    /// through unchanged.
    /// </summary>
    public void UnlockAchievementNow(int ID)
    {
        if (Constants.USE_GOOGLE_SERVICES)
        {
            PlayGameServices.unlockAchievement((string)this.GetType().GetField("ACH_" + ID).GetValue(this), true);
        }
    }

    /// <summary>
    /// Plays on the source created in Start. PlayOneShot lets several unlock sounds overlap without
    /// stopping each other.
    /// </summary>
    public void UnlockAchievementSound()
    {
        AchievementUnlockedSource.PlayOneShot(AchievementUnlocked);
    }
    /// <summary>
    /// Evaluates every rule again from SaveScore.Instance on each call, so goals already met are
    /// submitted again. Only the FirstPlayTutorial, FirstSpend and TutorialFinished flags are
    /// cleared after they unlock, which makes those three one-time events.
    /// </summary>
    public void CheckAchievements()
    {
        // Needs both the services switch and the opt-in preference. Calls made before the player
        // opts in do nothing.
        if (Constants.USE_GOOGLE_SERVICES && PlayerPrefs.GetInt("LoginGooglePlus") == 1)
        {
            Debug.Log("Check Achievements!");
            if (Constants.USE_GOOGLE_SERVICES)
            {
                
                //first time played this game
                if (PlayerPrefs.GetInt("FirstPlayTutorial") == 1)
                {
                    // Cleared before the unlock and saved right after, so the first-play
                    // achievement is raised once and stays recorded between sessions.
                    PlayerPrefs.SetInt("FirstPlayTutorial", 0);
                    UnlockAchievementNow(23);

                    SaveScore.Instance.save_on_android();
                }
                //if shopping scene
                if (Application.loadedLevelName == "CustomizeMenu")
                {
                    // if first time spending
                    if (SaveScore.Instance.FirstSpend)
                    {
                        UnlockAchievementNow(24);
                        // Cleared and saved so that only the first purchase triggers ACH_24.
                        SaveScore.Instance.FirstSpend = false;

                        SaveScore.Instance.save_on_android();
                    }
                    // Finds the selected car's clone by name; for example, SelectedCar 3 gives
                    // "Car_3(Clone)". The paint, decal and glass checks below read this car's
                    // CarUserControl only.
                    TempCar = GameObject.Find("Car_" + SaveScore.Instance.SelectedCar + "(Clone)");
                    // bought_Cars(1, 10) needs Cars_Bought entries 0 to 9 to all be true.
                    if (bought_Cars(1, 10) == true)
                    {
                        UnlockAchievementNow(17);
                    }
                    bool bought_all = true;
                    // Reads Bought_Paint_1 to Bought_Paint_10 by reflection. Any false slot clears
                    // bought_all, so all ten are needed for ACH_18.
                    for (int i = 1; i <= 10; i++)
                    {
                        if ((bool)TempCar.GetComponent<CarUserControl>().GetType().GetField("Bought_Paint_" + i).GetValue(TempCar.GetComponent<CarUserControl>()))
                        {
                            //good
                        }
                        else
                        {
                            bought_all = false;
                        }
                    }
                    if (bought_all)
                    {
                        UnlockAchievementNow(18);
                    }
                    bought_all = true;
                    // Same test for Bought_Decals_1 to Bought_Decals_7, which leads to ACH_19.
                    for (int i = 1; i <= 7; i++)
                    {
                        if ((bool)TempCar.GetComponent<CarUserControl>().GetType().GetField("Bought_Decals_" + i).GetValue(TempCar.GetComponent<CarUserControl>()))
                        {
                            //good
                        }
                        else
                        {
                            bought_all = false;
                        }
                    }
                    if (bought_all)
                    {
                        UnlockAchievementNow(19);
                    }
                    // Reset before each group, so a missing paint slot does not block the glass
                    // check.
                    bought_all = true;
                    // Bought_Glass_1 to Bought_Glass_10 must all be true for ACH_20.
                    for (int i = 1; i <= 10; i++)
                    {
                        if ((bool)TempCar.GetComponent<CarUserControl>().GetType().GetField("Bought_Glass_" + i).GetValue(TempCar.GetComponent<CarUserControl>()))
                        {
                            //good
                        }
                        else
                        {
                            bought_all = false;
                        }
                    }
                    if (bought_all)
                    {
                        UnlockAchievementNow(20);
                    }
                    if (SaveScore.Instance.CustomLicensePlate)
                    {
                        UnlockAchievementNow(21);
                    }
                }
                //only on the shopping and game menu with game open
                if (SaveScore.Instance.level_comp)
                {
                    // Uses PlayArea as the ID, so PlayArea 2 unlocks ACH_2. This lines up with a
                    // FinArea code only for areas 1 to 4.
                    if (finished_Current_Area())
                    {
                        UnlockAchievementNow(SaveScore.Instance.PlayArea);
                    }
                    if (finished_Game())
                    {
                        UnlockAchievementNow(16);
                    }
                    // The star totals are compared for equality, so the check has to run while the
                    // total is exactly one of the listed values.
                    if (SaveScore.Instance.TotalStarsCollected == 50)
                    {
                        UnlockAchievementNow(5);

                    }
                    if (SaveScore.Instance.TotalStarsCollected == 100)
                    {
                        UnlockAchievementNow(6);

                    }
                    if (SaveScore.Instance.TotalStarsCollected == 150)
                    {
                        UnlockAchievementNow(7);

                    }
                    if (SaveScore.Instance.TotalStarsCollected == 200)
                    {
                        UnlockAchievementNow(8);

                    }
                    if (SaveScore.Instance.TotalStarsCollected == 300)
                    {
                        UnlockAchievementNow(9);

                    }
                    // The money tiers use >=, so 45000 unlocks ACH_10, ACH_11 and ACH_12 in one
                    // call.
                    if (SaveScore.Instance.Money >= 10000)
                    {
                        UnlockAchievementNow(10);
                    }
                    if (SaveScore.Instance.Money >= 20000)
                    {
                        UnlockAchievementNow(11);
                    }
                    if (SaveScore.Instance.Money >= 40000)
                    {
                        UnlockAchievementNow(12);
                    }
                    if (SaveScore.Instance.Money >= 60000)
                    {
                        UnlockAchievementNow(13);
                    }
                    if (SaveScore.Instance.Money >= 80000)
                    {
                        UnlockAchievementNow(14);
                    }
                    if (SaveScore.Instance.Money >= 100000)
                    {
                        UnlockAchievementNow(15);
                    }


                    // finished_Levels needs every entry of LevelsUnlocked to be at least 10, 20 or
                    // 40.
                    if (finished_Levels(10))
                    {
                        UnlockAchievementNow(25);
                    }
                    if (finished_Levels(20))
                    {
                        UnlockAchievementNow(26);
                    }
                    if (finished_Levels(40))
                    {
                        UnlockAchievementNow(27);
                    }

                }
                if (SaveScore.Instance.TutorialFinished)
                {
                    // Cleared before unlocking, so ACH_22 is raised once per TutorialFinished
                    // event.
                    SaveScore.Instance.TutorialFinished = false;
                    UnlockAchievementNow(22);
                }
                // The tiers add up; for example, 7 flashbacks unlock ACH_29 and ACH_30.
                if (SaveScore.Instance.TotalUsedFlashback >= 3)
                {
                    UnlockAchievementNow(29);
                }
                if (SaveScore.Instance.TotalUsedFlashback >= 6)
                {
                    UnlockAchievementNow(30);
                }
                if (SaveScore.Instance.TotalUsedFlashback >= 9)
                {
                    UnlockAchievementNow(31);
                }
                if (SaveScore.Instance.TotalUsedFlashback >= 12)
                {
                    UnlockAchievementNow(32);
                }
                // Level skips follow the same pattern; 12 skips unlock ACH_33 to ACH_36 together.
                if (SaveScore.Instance.TotalUsedLevelSkip >= 3)
                {
                    UnlockAchievementNow(33);
                }
                if (SaveScore.Instance.TotalUsedLevelSkip >= 6)
                {
                    UnlockAchievementNow(34);
                }
                if (SaveScore.Instance.TotalUsedLevelSkip >= 9)
                {
                    UnlockAchievementNow(35);
                }
                if (SaveScore.Instance.TotalUsedLevelSkip >= 12)
                {
                    UnlockAchievementNow(36);
                }
                // 150 crashes, for example, unlock ACH_37 to ACH_42 in one call.
                if (SaveScore.Instance.TotalCarCrash >= 1)
                {
                    UnlockAchievementNow(37);
                }
                if (SaveScore.Instance.TotalCarCrash >= 5)
                {
                    UnlockAchievementNow(38);
                }
                if (SaveScore.Instance.TotalCarCrash >= 10)
                {
                    UnlockAchievementNow(39);
                }
                if (SaveScore.Instance.TotalCarCrash >= 20)
                {
                    UnlockAchievementNow(40);
                }
                if (SaveScore.Instance.TotalCarCrash >= 50)
                {
                    UnlockAchievementNow(41);
                }
                if (SaveScore.Instance.TotalCarCrash >= 100)
                {
                    UnlockAchievementNow(42);
                }
                if (SaveScore.Instance.TotalCarCrash >= 200)
                {
                    UnlockAchievementNow(43);
                }
                if (SaveScore.Instance.TotalCarCrash >= 400)
                {
                    UnlockAchievementNow(44);
                }
                if (SaveScore.Instance.TotalCarCrash >= 800)
                {
                    UnlockAchievementNow(45);
                }
                if (SaveScore.Instance.TotalCarCrash >= 1000)
                {
                    UnlockAchievementNow(46);
                }
            }
        }
    }

    //achievement helper methods
    bool bought_Cars(int first, int last)
    {
        // Takes 1-based car numbers from first to last inclusive and checks them against the
        // 0-based Cars_Bought array; for example, (1, 10) checks indices 0 to 9. A range outside 1
        // to CARS_AVAILABLE_AMOUNT, or with first >= last, returns false.
        if (first > 0 && last <= Constants.CARS_AVAILABLE_AMOUNT && first < last)
        {
            for (int i = first - 1; i < last; i++)
            {
                if (SaveScore.Instance.Cars_Bought[i] == false)
                {
                    return false;
                }
            }
            return true;
        }
        return false;
    }
    /// <summary>
    /// Finishing the game means every entry in LevelsUnlocked has reached Constants.LEVEL_AMOUNT
    /// (20), the same test used for the 20-level achievement.
    /// </summary>
    bool finished_Game()
    {
        return finished_Levels(Constants.LEVEL_AMOUNT);
    }
    bool finished_Levels(int levels)
    {
        // Returns false at the first entry below levels. An empty LevelsUnlocked gives true.
        foreach (int i in SaveScore.Instance.LevelsUnlocked)
        {
            if (i < levels)
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// An area counts as finished when the current level is exactly Constants.LEVEL_AMOUNT.
    /// </summary>
    bool finished_Current_Area()
    {
        if (SaveScore.Instance.current_lvl == Constants.LEVEL_AMOUNT)
        {
            return true;
        }
        return false;

    }

    /// <summary>
    /// The order here decides which number each achievement gets, and CheckAchievements hard-codes
    /// those numbers, so changing one means changing the other. SetAllCodes does nothing with
    /// services off, which leaves every code empty.
    /// </summary>
    public void SetAllCodes()
    {
        if (Constants.USE_GOOGLE_SERVICES)
        {
            LB_1 = GoogleServiceSettings.Leaderboard_1;
            LB_2 = GoogleServiceSettings.Leaderboard_2;
            LB_3 = GoogleServiceSettings.Leaderboard_3;
            LB_4 = GoogleServiceSettings.Leaderboard_4;

            ACH_1 = GoogleServiceSettings.FinArea1;
            ACH_2 = GoogleServiceSettings.FinArea2;
            ACH_3 = GoogleServiceSettings.FinArea3;
            ACH_4 = GoogleServiceSettings.FinArea4;
            ACH_5 = GoogleServiceSettings.Stars50;
            ACH_6 = GoogleServiceSettings.Stars100;
            ACH_7 = GoogleServiceSettings.Stars150;
            ACH_8 = GoogleServiceSettings.Stars200;
            ACH_9 = GoogleServiceSettings.StarsAll;
            ACH_10 = GoogleServiceSettings.Earn10k;

            ACH_11 = GoogleServiceSettings.Earn20k;
            ACH_12 = GoogleServiceSettings.Earn40k;
            ACH_13 = GoogleServiceSettings.Earn60k;
            ACH_14 = GoogleServiceSettings.Earn80k;
            ACH_15 = GoogleServiceSettings.Earn100k;
            ACH_16 = GoogleServiceSettings.FinAllAreas;
            ACH_17 = GoogleServiceSettings.BuyAllCars;
            ACH_18 = GoogleServiceSettings.BuyAllPaint;
            ACH_19 = GoogleServiceSettings.BuyAllDecals;
            ACH_20 = GoogleServiceSettings.BuyAllGlass;

            ACH_21 = GoogleServiceSettings.BuyLicensePlate;
            ACH_22 = GoogleServiceSettings.FinTutorial;
            ACH_23 = GoogleServiceSettings.FirstPlay;
            ACH_24 = GoogleServiceSettings.SpendFirstMoney;
            ACH_25 = GoogleServiceSettings.Play10LVL;
            ACH_26 = GoogleServiceSettings.Play20LVL;
            ACH_27 = GoogleServiceSettings.Play40LVL;
            ACH_28 = GoogleServiceSettings.Play80LVL;
            ACH_29 = GoogleServiceSettings.FlashBack3;
            ACH_30 = GoogleServiceSettings.FlashBack6;

            ACH_31 = GoogleServiceSettings.FlashBack9;
            ACH_32 = GoogleServiceSettings.FlashBack12;
            ACH_33 = GoogleServiceSettings.SkipLevel3;
            ACH_34 = GoogleServiceSettings.SkipLevel6;
            ACH_35 = GoogleServiceSettings.SkipLevel9;
            ACH_36 = GoogleServiceSettings.SkipLevel12;
            ACH_37 = GoogleServiceSettings.Crash1;
            ACH_38 = GoogleServiceSettings.Crash5;
            ACH_39 = GoogleServiceSettings.Crash10;
            ACH_40 = GoogleServiceSettings.Crash20;

            ACH_41 = GoogleServiceSettings.Crash50;
            ACH_42 = GoogleServiceSettings.Crash100;
            ACH_43 = GoogleServiceSettings.Crash200;
            ACH_44 = GoogleServiceSettings.Crash400;
            ACH_45 = GoogleServiceSettings.Crash800;
            ACH_46 = GoogleServiceSettings.Crash1000;
        }
    }


}
