/*
 * Rate-prompt panel where every choice calls GamePlayController's OnComplete and hides the panel.
 * Rate and Never also store RateUs as "yes".
 */
using UnityEngine;

public class RateUsScript : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
	}

    public void Later()
    {
        GamePlayController.Instance.OnComplete();
        AudioManager._Instance.buttonSound();
        gameObject.SetActive(false);
    }

    public void Rate()
    {
        PlayerPrefs.SetString("RateUs", "yes");
        Application.OpenURL(UserPreferences.rateUsLink);
        // Completion and hiding wait half a second of scaled time after the store link opens.
        Invoke("_callLevel", 0.5f);
    }

    void _callLevel()
    {
        GamePlayController.Instance.OnComplete();
        gameObject.SetActive(false);
    }
    public void Never()
    {
        PlayerPrefs.SetString("RateUs", "yes");
        GamePlayController.Instance.OnComplete();
        AudioManager._Instance.buttonSound();
        gameObject.SetActive(false);
    }

}
