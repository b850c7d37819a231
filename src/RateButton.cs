/*
 * Plays the button sound and opens the rate link from UserPreferences.
 */
using UnityEngine;

public class RateButton : MonoBehaviour
{
    public void RateButtonClick()
    {
        AudioManager._Instance.buttonSound();
        Application.OpenURL(UserPreferences.rateUsLink);
    }
}
