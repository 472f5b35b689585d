/*
 * Runs the in-game pause menu by casting a ray from the UI camera on each left click and acting on
 * the name of the object hit. Each frame it first sets the popup state on the shared SaveScore
 * singleton. It then routes clicks through two groups matched by name: pause buttons while
 * SettingsMenu is hidden, and settings buttons while it is shown. Skip-level needs two clicks, and
 * SkipButtonPressed and NotOwned carry state from the Skip_btn click to a later AYS_Yes click.
 * Settings toggles are stored in PlayerPrefs, and SetSettingsButtons shows each toggle's state
 * through a texture's alpha.
 */
using UnityEngine;
using System.Collections;

public class PauseMenuScript : MonoBehaviour
{
    /// <summary>
    /// Car object looked up on resume, used to restore its saved velocity and reapply its
    /// customization.
    /// </summary>
    private GameObject TempCar;
    /// <summary>
    /// S1, S2 and S3 get their texture alpha from HighQualityCars, MuteSound and MuteMusic in
    /// SetSettingsButtons.
    /// </summary>
    public GameObject PauseMenu, SettingsMenu, AYS, S1, S2, S3;
    /// <summary>
    /// SkipButtonPressed gates AYS_Yes so it acts only after Skip_btn opened the dialog; NotOwned
    /// switches that Yes from spending a skip to starting a purchase.
    /// </summary>
    private bool SkipButtonPressed, NotOwned;

    void Update()
    {
        // Set on every frame this component is enabled, so the popup state holds while the menu is
        // open; Resume clears it and disables this script, which stops this line running.
        SaveScore.Instance.SetLoadingScreen(SaveScore.PopUpState.ShowingPopUp);

        // UICamera is looked up every frame; a click counts only if the ray hits a collider, and
        // only the hit transform's name is compared.
        Camera c = GameObject.Find("UICamera").camera;
        RaycastHit hit;
        Ray ray = c.ScreenPointToRay(Input.mousePosition);
        if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit))
        {
            // The two groups are separate ifs, not if/else: when Settings_btn opens the panel, the
            // second group also runs in the same frame, but that hit's name matches none of the
            // settings buttons there.
            if (SettingsMenu.activeSelf == false)
            {
                if (hit.transform.name == "Resume_btn")
                {
                    // Unpause and clear the popup before disabling this script, then give the car
                    // back the velocity held in SaveScore.CarVel and reapply its customization.
                    SaveScore.Instance.UnPauseImmediately();
                    SaveScore.Instance.SetLoadingScreen(SaveScore.PopUpState.NoPopUp);
                    PauseMenu.SetActive(false);
                    this.enabled = false;
                    TempCar = GameObject.Find("Car").GetComponent<MainCarScript>().MyCar;
                    TempCar.rigidbody.velocity = SaveScore.Instance.CarVel;
                    TempCar.GetComponent<CarUserControl>().SetCarCustomization();
                }

                if (hit.transform.name == "Skip_btn")
                {
                    AYS.SetActive(true);
                    // With Bought_SkipLevel 1 the second label reads "1 more time"; with 3 it
                    // reads "3 more times"; zero or less takes the not-owned branch.
                    if (SaveScore.Instance.Bought_SkipLevel >= 1)
                    {
                        AYS.transform.Find("aysbg").Find("Label1").GetComponent<UILabel>().text = "Are you sure you want to skip the level?";
                        if(SaveScore.Instance.Bought_SkipLevel == 1)
                        {
                            AYS.transform.Find("aysbg").Find("Label2").GetComponent<UILabel>().text = "You can skip " + SaveScore.Instance.Bought_SkipLevel + " more time.";
                        }
                        else
                        {
                            AYS.transform.Find("aysbg").Find("Label2").GetComponent<UILabel>().text = "You can skip " + SaveScore.Instance.Bought_SkipLevel + " more times.";
                        }
                    }
                    else
                    {
                        // Makes the next AYS_Yes start a purchase instead of a skip.
                        NotOwned = true;
                        AYS.transform.Find("aysbg").Find("Label1").GetComponent<UILabel>().text = "You cannot skip the level";
                        AYS.transform.Find("aysbg").Find("Label2").GetComponent<UILabel>().text = "Would you like to buy 5?";
                    }
                    // Set in both branches, so AYS_Yes acts whether or not skips are owned.
                    SkipButtonPressed = true;
                }

                if (hit.transform.name == "AYS_Yes" && SkipButtonPressed == true)
                {
                    // Skip path: counts the use, runs the achievement check, then hands off to
                    // SkipLevel on the LevelComplete component of this object.
                    if (!NotOwned)
                    {
                        SkipButtonPressed = false;
                        AYS.SetActive(false);
                        SaveScore.Instance.TotalUsedLevelSkip++;
                        GameObject go = GameObject.Find("GoogleGamesManager");
                        go.GetComponent<GoogleScript>().CheckAchievements();

                        this.GetComponent<LevelComplete>().SkipLevel();
                    }
                    else
                    {
                        // Purchase path: plays the buy sound through HUD_CameraScript on this
                        // object and starts the purchase; the dialog stays open.
                        NotOwned = false;
                        this.GetComponent<HUD_CameraScript>().BuySoundSource.PlayOneShot(this.GetComponent<HUD_CameraScript>().BuySound);
                        Unibiller.initiatePurchase("pack_8", string.Empty);
                    }
                }

                if (hit.transform.name == "AYS_No")
                {
                    // Clearing both flags makes a later AYS_Yes do nothing until Skip_btn is
                    // pressed again.
                    AYS.SetActive(false);
                    SkipButtonPressed = false;
                    NotOwned = false;
                }

                if (hit.transform.name == "select_btn")
                {
                    // Each scene button sets SaveScore.NextScene, then asks the loading screen to
                    // run with OpenClose(2); level select, customize and replay differ only in the
                    // scene number.
                    SaveScore.Instance.NextScene = Constants.LEVEL_SELECTION_SCENE_NUMBER;
                    GameObject.Find("NGUI_LoadingUP").GetComponent<LoadingScreen>().OpenClose(2);
                }

                if (hit.transform.name == "more_btn")
                {
                    SaveScore.Instance.more_games_fun();
                }

                if (hit.transform.name == "customize_btn")
                {
                    SaveScore.Instance.NextScene = Constants.CUSTOMIZE_MENU_SCENE_NUMBER;
                    GameObject.Find("NGUI_LoadingUP").GetComponent<LoadingScreen>().OpenClose(2);
                }

                if (hit.transform.name == "replay_btn")
                {
                    // Replay reloads the level by passing the current scene as the next one.
                    SaveScore.Instance.NextScene = SaveScore.Instance.CurrentScene;
                    GameObject.Find("NGUI_LoadingUP").GetComponent<LoadingScreen>().OpenClose(2);
                }

                if (hit.transform.name == "Settings_btn")
                {
                    Debug.Log("2" + SettingsMenu.activeSelf);
                    // Opening the panel refreshes all three indicators so they match the stored
                    // values.
                    if (SettingsMenu.activeSelf == false)
                    {
                        SettingsMenu.SetActive(true);
                        SetSettingsButtons(1);
                        SetSettingsButtons(2);
                        SetSettingsButtons(3);
                    }
                    else
                    {
                        SettingsMenu.SetActive(false);
                    }
                }
            }

            if (SettingsMenu.activeSelf == true)
            {
                if (hit.transform.name == "DoneButton")
                {
                    SettingsMenu.SetActive(false);
                }
                if (hit.transform.name == "QualityButton")
                {
                    // Each toggle flips a PlayerPrefs int between 0 and 1; a missing key reads as
                    // 0, so the first click sets it to 1. Only that toggle's indicator is
                    // refreshed afterwards.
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
                if (hit.transform.name == "MuteSound")
                {
                    if (PlayerPrefs.GetInt("MuteSound") == 1)
                    {
                        PlayerPrefs.SetInt("MuteSound", 0);
                        // Muting sound also sets the global listener volume at once; the MuteMusic
                        // toggle only stores its flag.
                        AudioListener.volume = 1;
                    }
                    else
                    {
                        PlayerPrefs.SetInt("MuteSound", 1);
                        AudioListener.volume = 0;
                    }
                    SetSettingsButtons(2);
                }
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
                    SetSettingsButtons(3);
                }
            }
        }
    }

    /// <summary>
    /// Sets one indicator's alpha: num 1 drives S1 from HighQualityCars, 2 drives S2 from
    /// MuteSound, 3 drives S3 from MuteMusic. A key of 1 gives alpha 1 and 0 gives alpha 0; any
    /// other stored value or num leaves the texture unchanged.
    /// </summary>
    void SetSettingsButtons(int num)
    {
        Color c;
        if (PlayerPrefs.GetInt("HighQualityCars") == 1 && num == 1)
        {
            c = S1.GetComponent<UITexture>().color;
            c.a = 1f;
            S1.GetComponent<UITexture>().color = c;
        }
        else if (PlayerPrefs.GetInt("HighQualityCars") == 0 && num == 1)
        {
            c = S1.GetComponent<UITexture>().color;
            c.a = 0f;
            S1.GetComponent<UITexture>().color = c;
        }
        if (PlayerPrefs.GetInt("MuteSound") == 1 && num == 2)
        {
            c = S2.GetComponent<UITexture>().color;
            c.a = 1f;
            S2.GetComponent<UITexture>().color = c;
        }
        else if (PlayerPrefs.GetInt("MuteSound") == 0 && num == 2)
        {
            c = S2.GetComponent<UITexture>().color;
            c.a = 0f;
            S2.GetComponent<UITexture>().color = c;
        }
        if (PlayerPrefs.GetInt("MuteMusic") == 1 && num == 3)
        {
            c = S3.GetComponent<UITexture>().color;
            c.a = 1f;
            S3.GetComponent<UITexture>().color = c;
        }
        else if (PlayerPrefs.GetInt("MuteMusic") == 0 && num == 3)
        {
            c = S3.GetComponent<UITexture>().color;
            c.a = 0f;
            S3.GetComponent<UITexture>().color = c;
        }
    }

    /// <summary>
    /// Loads the named scene additively in the background; the coroutine resumes and logs once the
    /// async operation completes.
    /// </summary>
    IEnumerator LoadingLevel(string Name)
    {
        AsyncOperation async = Application.LoadLevelAdditiveAsync(Name);
        yield return async;
        Debug.Log("Loading complete");
    }
}
