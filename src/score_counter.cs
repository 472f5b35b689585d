/*
 * Counts a score down from its Inspector start value at two points per second after a short
 * start-up delay. The value is shared through SaveScore.Instance.current_score and shown on an
 * NGUI label; tim1 holds the fractional value.
 */
using UnityEngine;

public class score_counter : MonoBehaviour
{
    public GameObject NGUIlabel;

    [HideInInspector]
    public float tim1;
    public int current_score;

    private float DTSM;
    private int frameSkip = 0;

    // Use this for initialization
    void Start()
    {
        tim1 = current_score;
        SaveScore.Instance.current_score = current_score;
    }

    // Update is called once per frame
    void Update()
    {
        // frameSkip rises by one per frame from 0, so counting and label updates start only after
        // 21 frames.
        if (frameSkip > 20)
        {
            // Work happens only when no popup is open, or when ActivateFlashBack is 1 even with a
            // popup open.
            if((SaveScore.Instance.ThePopUpState == SaveScore.PopUpState.NoPopUp) || PlayerPrefs.GetInt("ActivateFlashBack") == 1)
            {
                if (!SaveScore.Instance.Pause && !SaveScore.Instance.level_comp && !SaveScore.Instance.level_failed)
                {
                    current_score = SaveScore.Instance.current_score;


                    // For example, starting at 100, after 0.5 s tim1 is 99.0 and the score is 99;
                    // at 99.01 the ceiling shows 100. tim1 can go below 0, but the stored score is
                    // clamped at 0.
                    tim1 -= 2f * Time.deltaTime;

                    current_score = Mathf.CeilToInt(tim1);

                    if (current_score <= 0)
                    {
                        current_score = 0;
                    }

                    SaveScore.Instance.current_score = current_score;

                }
                // The label is also refreshed while paused or after the level ends. A value
                // written to the shared score elsewhere is replaced from tim1 on the next counting
                // frame.
                current_score = SaveScore.Instance.current_score;

                NGUIlabel.GetComponent<UILabel>().text = current_score.ToString("0");
            }
           

        }
        else
        {
            frameSkip++;
        }

    }
}
