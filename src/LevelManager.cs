/*
 * Drives a ten-level selection screen for the two modes whose flags are stored in PlayerPrefs. On
 * enable it reads that mode's completed-level count, keeps every level above it locked and
 * preselects the highest unlocked one. OnClickLevel then stores a clicked level under the mode's
 * selection key and gates the Next button. NextButton shows an ad, activates the loading object
 * and hides this screen, while BackButton returns to mainPanel. The arrow handlers only step
 * IncreaseIndex, and Update derives both arrows' interactability from it every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class LevelManager : MonoBehaviour
{
    /// <summary>
    /// 1-based index of the last accepted selection, used only to pick which highlight image to
    /// show.
    /// </summary>
    private int temVal = 1;
    public GameObject mainPanel;
    public GameObject loading;
    public GameObject[] level;
    public GameObject[] lockImg;
    public GameObject[] replaceImage;
    public GameObject _next;
    public Image bar;
    float perx;
    public Vector3[] pos;
    /// <summary>
    /// Number of unlocked levels for the active mode; it is 0 when neither mode flag is 1, so no
    /// level counts as unlocked.
    /// </summary>
    int unLockCount;



    public GameObject leftArrow;
    public GameObject rightArrow;
    /// <summary>
    /// Arrow page position; Update keeps it inside 1 to 8 by disabling whichever arrow would leave
    /// that range.
    /// </summary>
    int IncreaseIndex = 1;

    private AsyncOperation async; 



    void OnEnable()
    {
        unLockCount = 0;
        // Restores normal time in case this screen is reached while gameplay was paused.
        Time.timeScale = 1;
        if (PlayerPrefs.GetInt("huntingMode") == 1)
        {
            // The default of 1 keeps level 1 open when the key has never been written.
            unLockCount = PlayerPrefs.GetInt("hLevelComplete",1);
            Debug.Log("Hunting Level Completed==="+unLockCount);
        }
        else if (PlayerPrefs.GetInt("funMode") == 1)
        {
            unLockCount = PlayerPrefs.GetInt("fLevelComplete", 1);
            Debug.Log("Fun Level Completed===" + unLockCount);
        }

        loading.SetActive(false);

        // Every lock starts shown, then the loop below hides the first unLockCount of them.
        // lockImg and replaceImage need at least ten entries, and the count must not exceed their
        // length. Example: a count of 3 hides locks 0 to 2 and leaves levels 4 to 10 locked.
        lockImg[0].SetActive(true);
        lockImg[1].SetActive(true);
        lockImg[2].SetActive(true);
        lockImg[3].SetActive(true);
        lockImg[4].SetActive(true);
        lockImg[5].SetActive(true);
        lockImg[6].SetActive(true);
        lockImg[7].SetActive(true);
        lockImg[8].SetActive(true);
        lockImg[9].SetActive(true);

        for (int i = 0; i < unLockCount; ++i)
        {
            lockImg[i].SetActive(false);
            replaceImage[i].SetActive(false);
        }


        // Arrow paging starts at the highest unlocked level, at most 8.
        IncreaseIndex = Mathf.Min(unLockCount, 8);

        // Preselects the highest unlocked level, which also writes it as the mode's stored
        // selection.
        OnClickLevel(unLockCount);
        Debug.Log("UnLock Level =="+unLockCount);


    }
    /// <summary>
    /// Deactivates the first ten level tiles.
    /// </summary>
    void Hide()
    {
        level[0].SetActive(false);
        level[1].SetActive(false);
        level[2].SetActive(false);
        level[3].SetActive(false);
        level[4].SetActive(false);
        level[5].SetActive(false);
        level[6].SetActive(false);
        level[7].SetActive(false);
        level[8].SetActive(false);
        level[9].SetActive(false);
    }
    void Update()
    {
        // Example: at 8 the right arrow is disabled and the left enabled, so the index cannot pass
        // 8; at 1 the mirror case holds.
        if (IncreaseIndex == 8)
        {
            rightArrow.GetComponent<Button>().interactable = false;
            leftArrow.GetComponent<Button>().interactable = true;
        }

        else if (IncreaseIndex == 1)
        {
            rightArrow.GetComponent<Button>().interactable = true;
            leftArrow.GetComponent<Button>().interactable = false;
        }
        else
        {
            rightArrow.GetComponent<Button>().interactable = true;
            leftArrow.GetComponent<Button>().interactable = true;
        }
    }

    public void _OnRight()
    {
        AudioManager._Instance.buttonSound1();
        IncreaseIndex++;
    }

    public void _OnLeft()
    {
        AudioManager._Instance.buttonSound1();
        IncreaseIndex--;
    }



   /// <summary>
   /// val is 1-based. Every tile is first reset to 0.89 scale with its highlight off, so at most
   /// one tile stays highlighted. A level above unLockCount disables Next and leaves the stored
   /// selection unchanged, yet it is still scaled to full size at the end. Example: with 3 levels
   /// unlocked, clicking 5 enlarges tile 5 and disables Next, while clicking 2 stores 2 and enables
   /// Next.
   /// </summary>
   public void OnClickLevel(int val)
    {

        for (int i = 0; i < level.Length; i++)
        {
            replaceImage[i].SetActive(false);
            level[i].transform.localScale = new Vector3(.89f,.89f,.89f);
            
        }

        if (val <= unLockCount)
        {
            temVal = val;
            AudioManager._Instance.buttonSound();
            // The selection key depends on the mode flag; with neither flag set, nothing is
            // stored.
            if (PlayerPrefs.GetInt("huntingMode") == 1)
            {
                PlayerPrefs.SetInt("hLevelSelection", val);
            }
            else if (PlayerPrefs.GetInt("funMode") == 1)
            {
                PlayerPrefs.SetInt("fLevelSelection", val);
            }
            replaceImage[temVal-1].SetActive(true);
            _next.GetComponent<Button>().interactable = true;
        }
        else
        {
            AudioManager._Instance.buttonSound();
            _next.GetComponent<Button>().interactable = false;
        }

        level[val - 1].transform.localScale = new Vector3(1,1,1);

    }





    /// <summary>
    /// The loading object is shown before this screen is hidden; if it carries Loading, its
    /// OnEnable starts the scene load for the current mode.
    /// </summary>
    public void NextButton()
    {
        AudioManager._Instance.buttonSound();
        AdsNetwork.ShowNonIncentiveAd("admob",true,true,true,true,true);
        loading.SetActive(true);
        gameObject.SetActive(false);
    }

    public void BackButton()
    {
        AudioManager._Instance.buttonSound();
        mainPanel.SetActive(true);
        gameObject.SetActive(false);
    }


    void loadScene()
    {
        load();
    }


    void load()
    {
        InvokeRepeating("ProgressBarCount", 0, 1);
    }

    public void ActivateScene()
    {
    }


    void ProgressBarCount()
    {
        perx = perx + 10;
        if (perx == 60)
        {
            ActivateScene();
        }
        else if (perx == 100)
        {
            CancelInvoke("ProgressBarCount");
        }
        bar.GetComponent<Image>().fillAmount = perx / 100;
    }

}
