/*
 * Runs the main menu scene. Start adds a click-sound AudioSource to the main camera, sets the
 * three settings indicators from PlayerPrefs, hides the settings and quit panels, shows the saved
 * money, and records whether this is the first launch. Each frame, Escape closes whichever panel
 * is open or else opens the quit panel. A left click casts a ray from the UICamera and acts on the
 * hit object's name. Scene changes set SaveScore.Instance.NextScene and then call the
 * LoadingScreen; settings toggles flip a 0/1 PlayerPref and then redraw their indicator through
 * SetSettingsButtons.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
//Main_Menu
public class menu_script : MonoBehaviour
{
     
    private GameObject UI_target;
   
    public GameObject SettingsMenu;
     
    public GameObject QuitMenu;

    public UISprite yourSprite;
    public GameObject S1;
    public GameObject S2;
    public GameObject S3;

    public AudioClip ClickSound;
    public AudioClip TransitionSound;
    public AudioSource ClickSoundSource;
  
	 

    /// <summary>
    /// Each call adds another AudioSource component to the main camera. Looping sources start
    /// playing at once; non-looping ones stay silent until played, as the click source is through
    /// PlayOneShot.
    /// </summary>
    AudioSource SetUpEngineAudioSource(AudioClip clip, float vol = 0.5f, bool lp = false)
    {

        AudioSource source = Camera.main.gameObject.AddComponent<AudioSource>();

        source.clip = clip;

        source.volume = vol;

        source.loop = lp;

        if (lp)
        {
            source.Play();
        }

        source.minDistance = 5;

        source.dopplerLevel = 0;

        return source;

    }

    // Use this for initialization
    void Start()
    {
        // Update plays clicks through ClickSoundSource, so it has to be created here before any
        // input is handled.
        ClickSoundSource = SetUpEngineAudioSource(ClickSound, 0.5f, false);

        // Arguments 1, 2 and 3 select the quality, sound-mute and music-mute indicators (S1, S2,
        // S3), so these calls make the icons match the stored prefs.
        SetSettingsButtons(1);
        SetSettingsButtons(2);
        SetSettingsButtons(3);

        // Both panels start hidden, so the first Escape or BackButton press opens the quit panel.
        SettingsMenu.SetActive(false);
        
        QuitMenu.SetActive(false);
  


        

        GameObject MoneyLabel = GameObject.Find("MoneyLabel");

        MoneyLabel.GetComponent<UILabel>().text = SaveScore.Instance.Money.ToString();

      

        // FirstLogin is hidden once the stored login flag is 1 or the services constant is on; the
        // null check covers a scene without that object.
        if (PlayerPrefs.GetInt("LoginGooglePlus") == 1 || Constants.USE_GOOGLE_SERVICES)
        {
            GameObject login = GameObject.Find("FirstLogin");

            if (login != null)
            {
                login.SetActive(false);
            }

        }


        // The key is created here on the very first launch, so FirstTimePlaying is true then and
        // false on every later one, whatever the value stored under the key (GoogleScript clears it
        // once the first-play achievement is unlocked).
        if (!PlayerPrefs.HasKey("FirstPlayTutorial"))
        {
            PlayerPrefs.SetInt("FirstPlayTutorial", 1);
            SaveScore.Instance.FirstTimePlaying = true;
        }
        else
        {
            SaveScore.Instance.FirstTimePlaying = false;
        }



    }

   

    // Update is called once per frame
    void Update()
    {

        // Escape closes the settings panel first, then the quit panel, and only opens the quit
        // panel when both are closed. With both closed, one press opens quit and a second press
        // closes it.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ClickSoundSource.PlayOneShot(ClickSound);

            if (SettingsMenu.activeSelf)
            {
                SettingsMenu.SetActive(false);
            }
            else if (QuitMenu.activeSelf)
            {
                QuitMenu.SetActive(false);
            }
            else
            {
                QuitMenu.SetActive(true);
            }
        }

        // The ray goes from the UICamera through the mouse position, so only objects with
        // colliders can be clicked. Each name test is a separate if, and the later panel-gated
        // blocks also run for the same hit.
        Camera cam = GameObject.Find("UICamera").camera;
        RaycastHit hit;
        Ray ray = cam.ScreenPointToRay(Input.mousePosition);
        if (Input.GetMouseButtonDown(0))
        {
            if(Physics.Raycast(ray, out hit))
            { 
                if (hit.transform.name == "sound_btn")
                {
                    ClickSoundSource.PlayOneShot(ClickSound);
                    SaveScore.Instance.sound_fun();
                }
                if (hit.transform.name == "play_btn")
                {
                    ClickSoundSource.PlayOneShot(ClickSound);
                    if (SettingsMenu.activeSelf)
                    {
                        SettingsMenu.SetActive(false);
                    }

                    // The customize scene is used only when its number is a valid build index, 0
                    // to levelCount − 1. A value of −1, for example, falls through to level
                    // selection.
                    if(Constants.CUSTOMIZE_MENU_SCENE_NUMBER > -1 && Constants.CUSTOMIZE_MENU_SCENE_NUMBER < Application.levelCount)
                           SaveScore.Instance.NextScene = Constants.CUSTOMIZE_MENU_SCENE_NUMBER;
                    else
                        SaveScore.Instance.NextScene = Constants.LEVEL_SELECTION_SCENE_NUMBER;

                    // The scene switch is left to the LoadingScreen on NGUI_LoadingUP, with
                    // NextScene already set above.
                    GameObject myLoadingUP = GameObject.Find("NGUI_LoadingUP");
                    myLoadingUP.GetComponent<LoadingScreen>().OpenClose(2);
                }
                if (hit.transform.name == "more_btn")
                {
                    
                    ClickSoundSource.PlayOneShot(ClickSound);



                    SaveScore.Instance.more_games_fun();
                }
                if (hit.transform.name == "Settings_Btn")
                {
                    ClickSoundSource.PlayOneShot(ClickSound);
                    // The money label is refreshed on opening because the balance may have changed
                    // since Start, for example after the Like reward.
                    if (!SettingsMenu.activeSelf)
                    {
                        SettingsMenu.SetActive(true);

                        GameObject MoneyLabel = GameObject.Find("MoneyLabel");

                        MoneyLabel.GetComponent<UILabel>().text = SaveScore.Instance.Money.ToString();
                    }
                    else
                    {
                        SettingsMenu.SetActive(false);
                    }
                }
                
                if (hit.transform.name == "Like_btn")
                {
                    ClickSoundSource.PlayOneShot(ClickSound);

                    Application.OpenURL("https://www.facebook.com/ExampleStudio");

                    // GetInt returns 0 for a missing key, so the first click grants 100 money and
                    // sets the flag. Later clicks only open the page.
                    if (PlayerPrefs.GetInt("LikedOnFacebook") == 0)
                    {
                        PlayerPrefs.SetInt("LikedOnFacebook", 1);
                        SaveScore.Instance.AddMoney(100);
                    }
                }
                // Same priority as the Escape key: settings, then quit, otherwise open quit.
                if (hit.transform.name == "BackButton")
                {
                    ClickSoundSource.PlayOneShot(ClickSound);
                    if (SettingsMenu.activeSelf)
                    {
                        SettingsMenu.SetActive(false);
                    }
                    else if (QuitMenu.activeSelf)
                    {
                        QuitMenu.SetActive(false);
                    }
                    else
                    {
                        QuitMenu.SetActive(true);
                    }
                   
                }
                if (hit.transform.name == "Shop_btn")
                {
                    ClickSoundSource.PlayOneShot(ClickSound);
                    SettingsMenu.SetActive(false);

                    SaveScore.Instance.NextScene = Constants.SHOP_SCENE_NUMBER;

                    GameObject myLoadingUP = GameObject.Find("NGUI_LoadingUP");
                    myLoadingUP.GetComponent<LoadingScreen>().OpenClose(2);  
                }
                
                // The quit buttons react only while the quit panel is shown. QuitYes plays no
                // click because the application exits.
                if (QuitMenu.activeSelf)
                {
                    if (hit.transform.name == "QuitNo")
                    {
                        ClickSoundSource.PlayOneShot(ClickSound);
                        QuitMenu.SetActive(false);
                    }
                    if (hit.transform.name == "QuitYes")
                    {
                        Application.Quit();
                    }
                }

                // The settings toggles react only while the settings panel is shown. A missing key
                // reads as 0, so the first click stores 1.
                if (SettingsMenu.activeSelf)
                {
                    
                    if (hit.transform.name == "QualityButton")
                    {
                        ClickSoundSource.PlayOneShot(ClickSound);
                        if (PlayerPrefs.GetInt("HighQualityCars") == 1)
                        {
                            PlayerPrefs.SetInt("HighQualityCars", 0);
                        }
                        else
                        {
                            PlayerPrefs.SetInt("HighQualityCars", 1);
                        }
                        SetSettingsButtons(1);
                    }
                    // This toggle also sets the global listener volume. The click is played only
                    // when unmuting, since muting drops the volume to 0 first. Example: pref 1
                    // becomes 0, the volume becomes 1 and the click is heard.
                    if (hit.transform.name == "MuteSound")
                    {
                        if (PlayerPrefs.GetInt("MuteSound") == 1)
                        {
                            PlayerPrefs.SetInt("MuteSound", 0);
                            AudioListener.volume = 1;
                            ClickSoundSource.PlayOneShot(ClickSound);
                        }
                        else
                        {
                            PlayerPrefs.SetInt("MuteSound", 1);
                            AudioListener.volume = 0;
                        }
                        SetSettingsButtons(2);
                    }
                    // Only the stored flag and its indicator change here.
                    if (hit.transform.name == "MuteMusic")
                    {
                        if (PlayerPrefs.GetInt("MuteMusic") == 1)
                        {
                            PlayerPrefs.SetInt("MuteMusic", 0);
                        }
                        else
                        {
                            PlayerPrefs.SetInt("MuteMusic", 1);
                        }
                        ClickSoundSource.PlayOneShot(ClickSound);
                        SetSettingsButtons(3);
                    }
                }
                
            }
           
        }
        
    }


    /// <summary>
    /// num picks one indicator. Its alpha becomes 1 when the matching pref is 1 and 0 when it is 0;
    /// any other stored value leaves the alpha unchanged. For example, num 2 with MuteSound 1 makes
    /// S2 opaque, and a num outside 1–3 does nothing.
    /// </summary>
    void SetSettingsButtons(int num)
    {
        Color sprColor;

        if (PlayerPrefs.GetInt("HighQualityCars") == 1 && num == 1)
        {
            sprColor = S1.GetComponent<UITexture>().color;
            sprColor.a = 1f;
            S1.GetComponent<UITexture>().color = sprColor;
            
        }
        else if (PlayerPrefs.GetInt("HighQualityCars") == 0 && num == 1)
        {
            sprColor = S1.GetComponent<UITexture>().color;
            sprColor.a = 0f;
            S1.GetComponent<UITexture>().color = sprColor;
            
        }
        if (PlayerPrefs.GetInt("MuteSound") == 1 && num == 2)
        {
            sprColor = S2.GetComponent<UITexture>().color;
            sprColor.a = 1f;
            S2.GetComponent<UITexture>().color = sprColor;
        }
        else if (PlayerPrefs.GetInt("MuteSound") == 0 && num == 2)
        {
            sprColor = S2.GetComponent<UITexture>().color;
            sprColor.a = 0f;
            S2.GetComponent<UITexture>().color = sprColor;
        }
        if (PlayerPrefs.GetInt("MuteMusic") == 1 && num == 3)
        {
            sprColor = S3.GetComponent<UITexture>().color;
            sprColor.a = 1f;
            S3.GetComponent<UITexture>().color = sprColor;
        }
        else if (PlayerPrefs.GetInt("MuteMusic") == 0 && num == 3)
        {
            sprColor = S3.GetComponent<UITexture>().color;
            sprColor.a = 0f;
            S3.GetComponent<UITexture>().color = sprColor;
        }
       

    }


    /// <summary>
    /// Coroutine that loads the named scene additively and logs once the async operation has
    /// finished.
    /// </summary>
    IEnumerator LoadingLevel(string Name)
    {
        

        AsyncOperation async = Application.LoadLevelAdditiveAsync(Name);

        yield return async;

        Debug.Log("Loading complete");

    }

}
