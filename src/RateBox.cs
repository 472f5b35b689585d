/*
 * Deactivates its own GameObject on Start when SaveScore.Instance.AskForRating is false, otherwise
 * leaving it visible.
 */
using UnityEngine;

public class RateBox : MonoBehaviour
{
    void Start()
    {
        if(!SaveScore.Instance.AskForRating)
        {
            gameObject.SetActive(false);
        }
    }
}
