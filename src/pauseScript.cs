using UnityEngine;

public class pauseScript : MonoBehaviour {

    public GameObject pPanel;

    public void _OnPause()
    {     
        AudioManager._Instance.buttonSound();
        // A timeScale of 0 halts physics, scaled waits and Invoke calls until resume or restart sets
        // it back to 1.
        Time.timeScale = 0;
        AdsNetwork.ShowNonIncentiveAd("adcolony", true, false, true, true, true);

        if (pPanel)
            pPanel.SetActive(true);
    }


    public void _OnResume()
    {
        AudioManager._Instance.buttonSound();
        Time.timeScale = 1;

        if (pPanel)
            pPanel.SetActive(false);
    }

    public void _OnRestart()
    {
        AdsNetwork.ShowNonIncentiveAd("startapp", true, false, true, true, true);
        // Reloads the scene that is currently open, running again after the pause.
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevel);
    }

    public void _OnMain()
    {
        AdsNetwork.ShowNonIncentiveAd("adcolony", true, false, true, true, true);
        // Loads scene index 0 from the build list.
        Application.LoadLevel(0);
    }


    void Start()
    {

    }


	// Update is called once per frame
	void Update () {
	
	}
}
