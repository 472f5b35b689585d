/*
 * Runs the shop scene: each frame it shows the owned counts of two items, treats Escape as back,
 * and on a left click raycasts from the UI camera and acts on the hit object's name. Item_1 to
 * Item_8 each play the buy sound and start pack purchase 0 to 7 through UnibillManager.BuyPack;
 * the first six also write a salecoins value to PlayerPrefs first. Back and Escape set the next
 * scene to the menu and start the loading screen. The money label is read from SaveScore at Start
 * and after each action.
 */
using UnityEngine;
using System.Collections;

public class ShopScript : MonoBehaviour {

    /// <summary>
    /// Labels for the Bought_FlashBack and Bought_SkipLevel counts, rewritten every frame.
    /// </summary>
    public GameObject FBA, SLA;
    GameObject MoneyLabel;
    public AudioClip ClickSound;
    public AudioClip BuySound, TransitionSound;
    public AudioSource ClickSoundSource, BuySoundSource;

    /// <summary>
    /// Adds a separate non-looping AudioSource to the main camera's object for each clip, so click
    /// and buy sounds play independently; Doppler is off so movement does not change pitch.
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

    // Use this for initialization
    void Start() {
        // Both sources must exist before Update runs, since every click path plays through one of
        // them.
        ClickSoundSource = SetUpEngineAudioSource(ClickSound, 0.5f);
        BuySoundSource = SetUpEngineAudioSource(BuySound, 0.5f);


        MoneyLabel = GameObject.Find("MoneyLabel");
        MoneyLabel.GetComponent<UILabel>().text = SaveScore.Instance.Money.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        // Escape does the same as BackButton.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ClickSoundSource.PlayOneShot(ClickSound);
            SaveScore.Instance.NextScene = Constants.MENU_SCREEN_SCENE_NUMBER;
            GameObject.Find("NGUI_LoadingUP").GetComponent<LoadingScreen>().OpenClose(2);

            MoneyLabel = GameObject.Find("MoneyLabel");
            MoneyLabel.GetComponent<UILabel>().text = SaveScore.Instance.Money.ToString();
        }

        Camera uiCam = GameObject.Find("UICamera").camera;
        RaycastHit hit;
        Ray ray = uiCam.ScreenPointToRay(Input.mousePosition);

        // Rewritten every frame, so any change to these SaveScore counts shows on the next frame.
        FBA.GetComponent<UILabel>().text = SaveScore.Instance.Bought_FlashBack.ToString();
        SLA.GetComponent<UILabel>().text = SaveScore.Instance.Bought_SkipLevel.ToString();


        if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit))
        {
            if (hit.transform.name == "more_btn")
            {
                ClickSoundSource.PlayOneShot(ClickSound);
                SaveScore.Instance.more_games_fun();
            }

            if (hit.transform.name == "BackButton")
            {
                ClickSoundSource.PlayOneShot(ClickSound);
                SaveScore.Instance.NextScene = Constants.MENU_SCREEN_SCENE_NUMBER;
                GameObject.Find("NGUI_LoadingUP").GetComponent<LoadingScreen>().OpenClose(2);

                MoneyLabel = GameObject.Find("MoneyLabel");
                MoneyLabel.GetComponent<UILabel>().text = SaveScore.Instance.Money.ToString();
            }

            if (hit.transform.name == "Item_1")
            {
                BuySoundSource.PlayOneShot(BuySound);
                // The salecoins value is stored before BuyPack is called, so it is already in
                // PlayerPrefs when the purchase starts.
                PlayerPrefs.SetInt("salecoins", 20000);
                UnibillManager.BuyPack(0);

                // Refreshed right after the purchase starts, so it shows the balance at that
                // moment.
                MoneyLabel = GameObject.Find("MoneyLabel");
                MoneyLabel.GetComponent<UILabel>().text = SaveScore.Instance.Money.ToString();
            }

            if (hit.transform.name == "Item_2")
            {
                BuySoundSource.PlayOneShot(BuySound);
                PlayerPrefs.SetInt("salecoins", 40000);
                UnibillManager.BuyPack(1);

                MoneyLabel = GameObject.Find("MoneyLabel");
                MoneyLabel.GetComponent<UILabel>().text = SaveScore.Instance.Money.ToString();
            }

            if (hit.transform.name == "Item_3")
            {
                BuySoundSource.PlayOneShot(BuySound);
                PlayerPrefs.SetInt("salecoins", 100000);
                UnibillManager.BuyPack(2);

                MoneyLabel = GameObject.Find("MoneyLabel");
                MoneyLabel.GetComponent<UILabel>().text = SaveScore.Instance.Money.ToString();
            }

            if (hit.transform.name == "Item_4")
            {
                BuySoundSource.PlayOneShot(BuySound);
                PlayerPrefs.SetInt("salecoins", 260000);
                UnibillManager.BuyPack(3);

                MoneyLabel = GameObject.Find("MoneyLabel");
                MoneyLabel.GetComponent<UILabel>().text = SaveScore.Instance.Money.ToString();
            }

            if (hit.transform.name == "Item_5")
            {
                BuySoundSource.PlayOneShot(BuySound);
                PlayerPrefs.SetInt("salecoins", 1060000);
                UnibillManager.BuyPack(4);

                MoneyLabel = GameObject.Find("MoneyLabel");
                MoneyLabel.GetComponent<UILabel>().text = SaveScore.Instance.Money.ToString();
            }

            if (hit.transform.name == "Item_6")
            {
                BuySoundSource.PlayOneShot(BuySound);
                PlayerPrefs.SetInt("salecoins", 650000);
                UnibillManager.BuyPack(5);

                MoneyLabel = GameObject.Find("MoneyLabel");
                MoneyLabel.GetComponent<UILabel>().text = SaveScore.Instance.Money.ToString();
            }

            // Item_7 and Item_8 write no salecoins value, so the key keeps whatever was stored
            // before.
            if (hit.transform.name == "Item_7")
            {
                BuySoundSource.PlayOneShot(BuySound);

                UnibillManager.BuyPack(6);

                MoneyLabel = GameObject.Find("MoneyLabel");
                MoneyLabel.GetComponent<UILabel>().text = SaveScore.Instance.Money.ToString();
            }

            if (hit.transform.name == "Item_8")
            {
                BuySoundSource.PlayOneShot(BuySound);

                UnibillManager.BuyPack(7);

                MoneyLabel = GameObject.Find("MoneyLabel");
                MoneyLabel.GetComponent<UILabel>().text = SaveScore.Instance.Money.ToString();
            }
        }
    
    }

    /// <summary>
    /// Loads the named scene additively in the background and logs when the async operation
    /// completes.
    /// </summary>
    IEnumerator LoadingLevel(string Name)
    {
        AsyncOperation async = Application.LoadLevelAdditiveAsync(Name);
        yield return async;
        Debug.Log("Loading complete");
    }
}
