/*
 * Main menu controller. Escape opens the exit panel with an ad, and buttons route through
 * _OnButtonPress by their GameObject name. Play shows an ad, opens levelPanel and hides the menu,
 * More and Rate open links from UserPreferences, Yes quits and No closes the exit panel. OnAd1 to
 * OnAd4 open the four ad links.
 */
using UnityEngine;

public class mmManager : MonoBehaviour
{

    public GameObject exitPanel;
    public GameObject levelPanel;

    public enum developer { Galvodex, Torteren, Privelin };

    void Start()
    {
        Time.timeScale = 1;
        
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // The check keeps repeated Escape presses from reopening the panel and requesting
            // another ad while the panel is shown.
            if (!exitPanel.activeSelf)
            {
                exitPanel.SetActive(true);
                AdsNetwork.ShowNonIncentiveAd("chartboost", true, false, true, true, true);
            }
        }
    }

    public void _OnButtonPress(GameObject obj)
    {
        // Names must match exactly; any other name falls through and does nothing.
        switch (obj.name)
        {
            case "Play":
                AudioManager._Instance.buttonSound(); 
                AdsNetwork.ShowNonIncentiveAd("unity",true,false,true,true,true);
                if (levelPanel)
				    levelPanel.SetActive(true);
                gameObject.SetActive(false);
                break;

            case "More":
                AudioManager._Instance.buttonSound();
                Application.OpenURL(UserPreferences.moreAppsLink);
                break;

            case "Rate":
                AudioManager._Instance.buttonSound();
                Application.OpenURL(UserPreferences.rateUsLink);
                break;

            case "Yes":
                // Quit has no effect in the Editor.
                Application.Quit();
                AudioManager._Instance.buttonSound();
                break;

            case "No":
                exitPanel.SetActive(false);
                AudioManager._Instance.buttonSound();
                break;

            case "FreeCoins":
                AudioManager._Instance.buttonSound();
                break;

            default:
                
                break;
        }
    }
    
    public void OnAd1()
    {
        Application.OpenURL(UserPreferences.ad1Link);
    }
    public void OnAd2()
    {
        Application.OpenURL(UserPreferences.ad2Link);
    }
    public void OnAd3()
    {
        Application.OpenURL(UserPreferences.ad3Link);
    }
    public void OnAd4()
    {
        Application.OpenURL(UserPreferences.ad4Link);
    }
}
