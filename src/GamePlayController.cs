/*
 * Runs one level: it sets up the target and timer, counts down, detects completion or failure, and
 * handles pause, restart, menu and next-level buttons. Awake resets the shared Constant flags and
 * reads the mode and level from PlayerPrefs. Update compares Constant.RingCount, which the kill
 * scripts raise, with Constant.TotalRing and shows the timer. Completion goes through OnRateShown
 * and OnComplete, which store level progress. Pausing and ending a level slow Time.timeScale to
 * near zero through SetTimeScale. Buttons that leave the scene restore normal speed and show an
 * interstitial ad first.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class GamePlayController : MonoBehaviour
{
    public GameObject pausePanel;
    public GameObject gFailPanel;
    public GameObject gCompletePanel;
    public GameObject RateDialog;
    public GameObject objectivePanel;
    public GameObject loading;
    public GameObject _next;
    public GameObject[] UIObj;
    public GameObject[] UIImage;
    public GameObject HelicoterObj;
    public GameObject userGuidPanel;

    private int levelCount;
    private int tempLevelNo = 1;
    private string levelName;
    private float Minuts;
    private float Hours;
    private float Secont;
    private bool isGameFail;
    private bool isAdDisplay;
    private int Clevel,Slevel;
    private int tEnemy;
    private int kEnemy;
    public Text lblTime;
    public Text lblKill;
    private string st = string.Empty;
    private float totalTime;

    public static GamePlayController Instance;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }

        // Static Constant fields keep their values across scene loads, so every flag the previous
        // level may have set is cleared here.
        Time.timeScale = 1f;
        Constant.killEnemy = 0;
        Constant.isLevelFail = false;
        Constant.gamepause = false;
        Constant.isGameComplete = false;
        Constant.isGameOver = false;
        Constant.isLevelUp = false;
        Constant.isTimeUp = false;
        Constant.isBombDisplay = false;
        Constant.isAdDisplayOnRestart = false;
        Constant.isAdDisplayOnMainMenu = false;
        Constant.isTimeStart = true;
        Constant.isMoveToLevelSelection = false;
        Constant.ObjectiveShownComplte = false;

        Constant.RingCount = 0;
        Constant.TotalRing = 0;

        // Modes are checked in order: hunting, then fun, then free. Hunting mode takes its target
        // from enemyArr, and fun mode from ringArr. For example, fun level 3 gives totalTime =
        // timeArr[2] = 300 and TotalRing = ringArr[2] = 4.
        if (PlayerPrefs.GetInt("huntingMode") == 1)
        {
            Constant.CurrentLevelNo = PlayerPrefs.GetInt("hLevelSelection", 1);
            tempLevelNo = Constant.CurrentLevelNo;
            totalTime = Constant.timeArr[tempLevelNo - 1];
            Constant.TotalRing = Constant.enemyArr[tempLevelNo-1];
        }
        else if (PlayerPrefs.GetInt("funMode") == 1)
        {
            Constant.CurrentLevelNo = PlayerPrefs.GetInt("fLevelSelection", 1);
            tempLevelNo = Constant.CurrentLevelNo;
            totalTime = Constant.timeArr[tempLevelNo - 1];
            Constant.TotalRing = Constant.ringArr[tempLevelNo - 1];
        }
        else if (PlayerPrefs.GetInt("freeMode") == 1)
        {
            // Free mode has no target and no timer.
            Constant.isTimeStart = false;
            // Setting isGameOver here also keeps Update's completion check from ever firing in
            // free mode.
            Constant.isGameOver = true;
        }

        Debug.Log("Total Enemy==="+Constant.TotalRing);
        Debug.Log("Killed Enemy==="+Constant.RingCount);

        // Level 10 is treated as the last, so its Next button is hidden.
        if (tempLevelNo == 10)
        {
            _next.SetActive(false);
        }
    }

    void hideLoading()
    {
        loading.SetActive(false);
    }

    public void OKButton()
    {
        if (AudioManager._Instance != null)
        {
            AudioManager._Instance.buttonSound();
        }
        objectivePanel.SetActive(false);
        Constant.ObjectiveShownComplte = true;
    }

    void ShowMainPanel()
    {
        Constant.isTimeStart = true;
        objectivePanel.SetActive(false);
        AudioManager._Instance.PlayBgMusic();
    }

    public void ObjecticeShown()
    {
        objectivePanel.SetActive(true);
    }



    void Update()
    {
        // Runs only once per level because of the isGameOver guard; the <= also catches a count
        // that overshoots. Reaching the target stops the timer, so the level cannot fail after it.
        if (Constant.TotalRing <= Constant.RingCount && Constant.isGameOver == false)
        {
            Constant.isGameOver = true;
            Constant.isTimeStart = false;
            StartCoroutine(OnRateShown());
        }

        if (lblKill)
        {
            lblKill.text = Constant.RingCount + "/" + Constant.TotalRing;  
        }

        if (Constant.isTimeStart)
        {
            totalTime -= Time.deltaTime;
            // The cast truncates toward zero. For example, totalTime = 0.7 gives 0, so failure
            // triggers while just under a second remains.
            int secondsLeft = (int)totalTime;

            CalculateTime();

            //View timer with seconds

            st = string.Empty;

            // Minutes and seconds are truncated without zero padding. For example, totalTime =
            // 125.4 gives Minuts 2.09 and Secont 5.4, shown as "2:5".
            st += (int)Minuts;
            st += ":";
            st += (int)Secont;
            if (lblTime)
            {
                lblTime.text = st;
            }

            if (secondsLeft == 0 && Constant.isTimeUp == false)
            {
                OnFail();
            }
        }
    }

    public void OnRestart()
    {
        if (AudioManager._Instance != null)
        {
            // Restart raises adSource[0], while pause and resume change adSource[1].
            AudioManager._Instance.adSource[0].volume = 1f;
            AudioManager._Instance.buttonSound();
        }
        pausePanel.SetActive(false);

        if (Constant.isAdDisplayOnRestart)
        {
            Constant.isAdDisplayOnRestart = false;
            Constant.isAdDisplayOnMainMenu = false;
        }
        AdsNetwork.ShowNonIncentiveAd("startapp", true, false, true, true, true);
        loading.SetActive(true);
        // Reloads scene index 1, the gameplay scene, and Awake then resets the level state.
        Application.LoadLevel(1);
    }

    public void OnResume()
    {
        Time.timeScale = 1f;
        if (AudioManager._Instance!=null)
        {
            AudioManager._Instance.adSource[1].volume = 1f;
            AudioManager._Instance.buttonSound();
        }
        pausePanel.SetActive(false);
    }

    public void OnPause()
    {
        if (AudioManager._Instance != null)
        {
            AudioManager._Instance.buttonSound();
            // Mutes the music and marks the next restart or main-menu press as coming from pause.
            AudioManager._Instance.adSource[1].volume = 0f;
        }
        pausePanel.SetActive(true);
        Constant.isAdDisplayOnMainMenu = true;
        Constant.isAdDisplayOnRestart = true;
        AdsNetwork.ShowNonIncentiveAd("adcolony", true, false, true, true, true);
        SetTimeScale();
        if (HelicoterObj)
        {
            HelicoterObj.SetActive(false);
        }
    }

    public void MainMenu()
    {
        if (AudioManager._Instance != null)
        {
            AudioManager._Instance.adSource[1].volume = 1f;
            AudioManager._Instance.buttonSound();
        }
        if (Constant.isAdDisplayOnMainMenu)
        {
            Constant.isAdDisplayOnMainMenu = false;
            Constant.isAdDisplayOnRestart = false;
        }
        AdsNetwork.ShowNonIncentiveAd("adcolony", true, false, true, true, true);
        loading.SetActive(true);
        // Scene index 0 is the menu scene. The timeScale left by OnPause is not restored here.
        Application.LoadLevel(0);
    }

    public IEnumerator OnRateShown()
    {
        Debug.Log("Call me...");
        
        // WaitForSeconds uses scaled time. This delay runs at normal speed because nothing has
        // slowed time yet when completion starts.
        yield return new WaitForSeconds(2f);
        iTween.CameraFadeAdd();
        iTween.CameraFadeTo(1f, 1f);
        yield return new WaitForSeconds(1f);
        Constant.RateUsCount++;
        // If the player has not stored "yes" under "RateUs", the rate dialog is shown instead of
        // the complete panel. Otherwise OnComplete runs now and again 0.2 seconds later, and its
        // isGameComplete guard limits the sound and ad to once.
        if (PlayerPrefs.GetString("RateUs") != "yes")
        {
            RateDialog.SetActive(true);
            Constant.RateUsCount = 0;
        }
        else
        {
            OnComplete();
            Invoke("OnComplete", 0.2f);
        }
    }

    public void OnComplete()
    {
        // The sound and ad play only on the first call, while the panel and progress logic run on
        // every call.
        if (Constant.isGameComplete == false)
        {
            Constant.isGameComplete = true;
            AudioManager._Instance.levelCompleteSound(); 
            AdsNetwork.ShowNonIncentiveAd("unity", true, false, true, true, true);
        }
        SetTimeScale();
        gCompletePanel.SetActive(true);

        if (PlayerPrefs.GetInt("huntingMode") == 1)
        {
            Slevel = PlayerPrefs.GetInt("hLevelSelection");
            Clevel = PlayerPrefs.GetInt("hLevelComplete");
        }
        else if (PlayerPrefs.GetInt("funMode") == 1)
        {
            Slevel = PlayerPrefs.GetInt("fLevelSelection");
            Clevel = PlayerPrefs.GetInt("fLevelComplete");
        }

        // Progress advances only when the completed level is the furthest one reached. For
        // example, with selection 3 and complete 3, complete becomes 4. Replaying an earlier level
        // instead writes the selection back unchanged. Completion stops rising past 10.
        if (Clevel == Slevel)
        {
            if (Clevel <= 9)
            {
                Clevel = Clevel + 1;
                if (PlayerPrefs.GetInt("huntingMode") == 1)
                {
                    PlayerPrefs.SetInt("hLevelComplete", Clevel);
                }
                else if (PlayerPrefs.GetInt("funMode") == 1)
                {
                    PlayerPrefs.SetInt("fLevelComplete", Clevel);
                }
            }
        }
        else
        {
            if (PlayerPrefs.GetInt("huntingMode") == 1)
            {
                PlayerPrefs.SetInt("hLevelSelection", Slevel);
            }
            else if (PlayerPrefs.GetInt("funMode") == 1)
            {
                PlayerPrefs.SetInt("fLevelSelection", Slevel);
            }
        }
    }

    public void OnFail()
    {
        // The ad and time slowdown happen once. The panel is reactivated on every call, including
        // repeated calls from Update while the timer is still at zero.
        if (Constant.isLevelFail == false)
        {
            Constant.isLevelFail = true;
            Invoke("SetTimeScale", 0f);
            AdsNetwork.ShowNonIncentiveAd("unity", true, false, true, true, true);
        }
        gFailPanel.SetActive(true);
        if (HelicoterObj)
        {
            HelicoterObj.SetActive(false);
        }
    }

    public void NextLevel()
    {
        AudioManager._Instance.buttonSound();
        // Stores the next level as the selection for the current mode, then returns to scene 0
        // with isMoveToLevelSelection set.
        Slevel = tempLevelNo + 1;
        if (PlayerPrefs.GetInt("huntingMode") == 1)
        {
            PlayerPrefs.SetInt("hLevelSelection", Slevel);
        }
        else if (PlayerPrefs.GetInt("funMode") == 1)
        {
            PlayerPrefs.SetInt("fLevelSelection", Slevel);
        }
        AdsNetwork.ShowNonIncentiveAd("chartboost", true, false, true, true, true);
        loading.SetActive(true);
        Constant.isMoveToLevelSelection = true;
        Time.timeScale = 1f;
        Application.LoadLevel(0);
    }

    IEnumerator OnLoadLevel(int val)
    {
        Time.timeScale = 1f;
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene(val);
    }

    void CalculateTime()
    {
        // Hours is computed but not displayed. Secont is the remainder after whole minutes.
        Minuts = totalTime / 60;
        Hours = Minuts / 60;
        Secont = totalTime % 60;
    }

    void SetTimeScale()
    {
       
            // A scale of 0.0009 nearly freezes time-driven motion, which pauses gameplay while UI
            // stays usable. The object named "As" is looked up by name and muted if it exists.
            Time.timeScale = 0.0009f;
            if (GameObject.Find("As"))
            {
                GameObject.Find("As").GetComponent<AudioSource>().volume = 0f;
            }
        
    }

    private void ReverseAnimateObject(GameObject obj)
    {
        Animation anim = obj.GetComponent<Animation>();
        string animationState = string.Empty;
        // Keeps the last state that the enumeration yields, so these helpers assume a single clip.
        foreach (AnimationState state in anim)
        {
            animationState = state.name;
        }
        // Playing at speed -1 from the clip's length runs it backward to the start.
        anim[animationState].speed = -1;
        anim[animationState].time = anim[animationState].length;
        anim.Play(animationState);
    }

    private void FarwordAnimateObject(GameObject obj)
    {
        obj.SetActive(true);
        Animation anim = obj.GetComponent<Animation>();
        string animationState = string.Empty;
        foreach (AnimationState state in anim)
        {
            animationState = state.name;
        }
        anim[animationState].speed = 1;
        anim.Play(animationState);
    }

    /// <summary>
    /// Each ad button opens the matching link from UserPreferences in the system browser.
    /// </summary>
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
