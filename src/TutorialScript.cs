/*
 * Runs a scripted tutorial made of instruction cards, highlight textures and paused moments. Steps
 * advance either through NextTutorial calls or through the timers and taps checked in Update.
 * NextTutorial picks its step from whichever of the first three cards is active, and otherwise
 * from tuttim. Update counts the 2-second waits in tuttim2 and handles the taps. Card 1 leads to
 * card 2, then a wait, card 3, card 4 closed by a tap, another wait, and card 5 with the flashback
 * screen open. SkipTutorial ends everything at once unless card 5 is showing, and finishing marks
 * the tutorial done on SaveScore and runs the achievement check.
 */
using UnityEngine;

/// <summary>
/// Step-by-step tutorial. tuttim records the step, and waitBeforeCamStep, waitTapOnTut4,
/// waitBeforeFlashBackStep and waitTapOnTut6 mark waits or taps still pending between steps. The
/// game is paused while instruction cards are shown.
/// </summary>
public class TutorialScript : MonoBehaviour
{
    /// <summary>
    /// The objects ending in LIT have their UITexture toggled to highlight controls; SKIP is shown
    /// by every NextTutorial call and hidden when card 5 opens.
    /// </summary>
    public GameObject Tut_1, Tut_2, Tut_3, Tut_4, Tut_5, Tut_6, Tut_bg, SteerLIT;
    public GameObject GasLIT, BrakeLIT, GearLIT, CamLIT, SKIP;
    public bool Tut_PutGasGear, Tut_PutGas, Tut_DidChangeCam, Tut_DidFlashback, Tut_DidStar, Once;
    public int tuttim;
    /// <summary>
    /// Seconds counted toward the current 2-second wait; reset to 0 at each step change.
    /// </summary>
    private float tuttim2;
    private bool waitBeforeCamStep, waitTapOnTut4, waitBeforeFlashBackStep, waitTapOnTut6;

    void Start()
    {

        // With the tutorial flag off the component disables itself, so Update never runs.
        if (SaveScore.Instance.Tutorial)
        {
            // Tut_1 is activated just before NextTutorial so its first branch runs, which moves
            // straight to card 2 with steer, gas and brake highlighted.
            Tut_1.SetActive(true);
            // NextTutorial unpauses first and its branch pauses again, so this pause is briefly
            // lifted.
            SaveScore.Instance.SetPause(-1);
            Tut_bg.SetActive(true);
            NextTutorial();

        }
        else { this.enabled = false; }


    }

    // Update is called once per frame
    void Update()
    {
        Camera c = GameObject.Find("UICamera").camera;
        RaycastHit hit;
        Ray ray = c.ScreenPointToRay(Input.mousePosition);
        if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit))
        {
            // Skip is ignored while card 5 is active. Every wait flag is cleared first so no timer
            // fires afterwards, and deactivating this GameObject stops Update.
            if (hit.transform.name == "SkipTutorial" && !Tut_5.activeSelf)
            {
                waitBeforeCamStep = false; waitTapOnTut4 = false; waitBeforeFlashBackStep = false; waitTapOnTut6 = false;
                SaveScore.Instance.UnPauseImmediately();
                Tut_1.SetActive(false);
                Tut_2.SetActive(false);
                Tut_3.SetActive(false);
                Tut_4.SetActive(false);
                Tut_5.SetActive(false);
                Tut_6.SetActive(false);
                Tut_bg.SetActive(false);
                GearLIT.GetComponent<UITexture>().enabled = false;
                SteerLIT.GetComponent<UITexture>().enabled = false;
                GasLIT.GetComponent<UITexture>().enabled = false;
                BrakeLIT.GetComponent<UITexture>().enabled = false;
                CamLIT.GetComponent<UITexture>().enabled = false;
                tuttim = 0; tuttim2 = 0;
                SaveScore.Instance.Tutorial = false;
                this.gameObject.SetActive(false);
            }
        }

        if (waitBeforeCamStep)
        {
            // At 60 fps each frame adds about 0.0167, so the wait passes 2 after about 121 frames,
            // then pauses and shows card 3 with the camera highlight.
            tuttim2 += Time.deltaTime;
            if (tuttim2 > 2f)
            {
                waitBeforeCamStep = false;
                SaveScore.Instance.SetPause(-1);
                Tut_bg.SetActive(true);
                tuttim = 3;
                tuttim2 = 0;
                Tut_3.SetActive(true);
                CamLIT.GetComponent<UITexture>().enabled = true;
            }
        }

        // Any tap while waitTapOnTut4 is set closes Tut_4, unpauses and starts another 2-second
        // wait.
        if (waitTapOnTut4 && Input.GetMouseButtonDown(0))
        {
            waitTapOnTut4 = false;
            SaveScore.Instance.UnPauseImmediately();
            Tut_bg.SetActive(false);
            tuttim2 = 0;
            Tut_4.SetActive(false);
            waitBeforeFlashBackStep = true;
        }
        if (waitBeforeFlashBackStep)
        {
            // Second 2-second wait, started by the tap that closes card 4.
            tuttim2 += Time.deltaTime;
            if (tuttim2 > 2f)
            {
                SKIP.SetActive(false);
                waitBeforeFlashBackStep = false;
                SaveScore.Instance.SetPause(-1);
                Tut_bg.SetActive(true);
                tuttim = 5;
                tuttim2 = 0;
                Tut_5.SetActive(true);

                // Also arms flashback on the car, stores it in PlayerPrefs, clears the failed flag
                // and opens the flashback screen of LevelComplete with clicks allowed.
                GameObject.Find("Car").GetComponent<MainCarScript>().ActivateFlashBack = true;
                PlayerPrefs.SetInt("ActivateFlashBack", 1);
                SaveScore.Instance.level_failed = false;

                GameObject UI_ROOT = GameObject.Find("UI Root");
                UI_ROOT.GetComponent<LevelComplete>().FlashBackScreen.SetActive(true);
                UI_ROOT.GetComponent<LevelComplete>().CanClick = true;
                SaveScore.Instance.FlashBackUsed = true;
            }
        }
        // Any tap here ends the tutorial with the same result as the tuttim 6 branch of
        // NextTutorial.
        if (waitTapOnTut6 && Input.GetMouseButtonDown(0))
        {
            waitTapOnTut6 = false;

            SaveScore.Instance.UnPauseImmediately();
            Tut_6.SetActive(false);
            Tut_bg.SetActive(false);
            GearLIT.GetComponent<UITexture>().enabled = false;
            tuttim = 0; tuttim2 = 0;
            SaveScore.Instance.Tutorial = false;
            SaveScore.Instance.TutorialFinished = true;
            GameObject go = GameObject.Find("GoogleGamesManager");
            go.GetComponent<GoogleScript>().CheckAchievements();
        }
    }

    /// <summary>
    /// Shows SKIP and unpauses first, then each branch pauses again if its card needs it. Active
    /// cards 1 to 3 are checked before tuttim, so a visible card decides the step over a stored
    /// tuttim.
    /// </summary>
    public void NextTutorial()
    {
        SKIP.SetActive(true);
        SaveScore.Instance.UnPauseImmediately();
        if (Tut_1.activeSelf) //TUTORIAL ONE - STEER GAS BRAKE
        {
            SaveScore.Instance.SetPause(-1);
            Tut_1.SetActive(false);
            Tut_2.SetActive(true);
            Tut_bg.SetActive(true);
            tuttim = 1;
            GearLIT.GetComponent<UITexture>().enabled = false;
            SteerLIT.GetComponent<UITexture>().enabled = true;
            GasLIT.GetComponent<UITexture>().enabled = true;
            BrakeLIT.GetComponent<UITexture>().enabled = true;
        }
        else if (Tut_2.activeSelf) //TUTORIAL TWO - 2 SEC WAITING
        {
            Tut_2.SetActive(false);
            Tut_bg.SetActive(false);
            tuttim = 2;
            waitBeforeCamStep = true;
            SteerLIT.GetComponent<UITexture>().enabled = false;
            GasLIT.GetComponent<UITexture>().enabled = false;
            BrakeLIT.GetComponent<UITexture>().enabled = false;

        }
        else if (Tut_3.activeSelf) //TUTORIAL THREE - CAM CHANGE
        {
            // After card 3, tuttim 4 waits for the next call, which opens card 4.
            tuttim = 4;
            Tut_3.SetActive(false);
            Tut_bg.SetActive(false);
            CamLIT.GetComponent<UITexture>().enabled = false;
        }

        else if (tuttim == 4)
        {
            // Card 4 stays paused until the tap handler in Update closes it.
            SaveScore.Instance.SetPause(-1);
            Tut_bg.SetActive(true);
            Tut_4.SetActive(true);
            waitTapOnTut4 = true;
        }
        else if (tuttim == 5)
        {
            // tuttim 5 comes from the second timer in Update; closing card 5 moves the step to 6.
            Tut_5.SetActive(false);
            Tut_bg.SetActive(false);
            tuttim = 6;
        }
        else if (tuttim == 6)
        {
            // Same finish as the card 6 tap in Update: unpause, hide, reset counters, mark
            // finished, check achievements.
            waitTapOnTut6 = false;
            SaveScore.Instance.UnPauseImmediately();
            Tut_6.SetActive(false);
            Tut_bg.SetActive(false);
            GearLIT.GetComponent<UITexture>().enabled = false;
            tuttim = 0; tuttim2 = 0;
            SaveScore.Instance.Tutorial = false;
            SaveScore.Instance.TutorialFinished = true;
            GameObject go = GameObject.Find("GoogleGamesManager");
            go.GetComponent<GoogleScript>().CheckAchievements();
        }
    }
}
