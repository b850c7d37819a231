/*
 * Seeds first-run PlayerPrefs defaults and picks which of two menu objects to show. Each key is
 * written only when missing, so saved progress survives later launches: cash starts at 500, both
 * modes' completed counts at 1 and the mode flags at 0. Obj[1] is shown instead of Obj[0] only
 * when Constant.isMoveToLevelSelection is set. The flag is then cleared, so the next start shows
 * Obj[0].
 */
using UnityEngine;

public class VariableIntilize : MonoBehaviour
{
    public GameObject[] Obj;
    // Use this for initialization
    void Start()
    {
        // pauseScript's _OnMain loads scene 0 without resetting timeScale, which stays 0 across
        // the load.
        Time.timeScale = 1;
        if (!PlayerPrefs.HasKey(Constant._Cash))
        {
            PlayerPrefs.SetFloat(Constant._Cash, 500);
        }
        if (!PlayerPrefs.HasKey(Constant._CurrentLevel))
        {
            PlayerPrefs.SetInt(Constant._CurrentLevel, 1);
        }
        if (!PlayerPrefs.HasKey(Constant._LevelCompleted))
        {
            PlayerPrefs.SetInt(Constant._LevelCompleted, 1);
        }
        if (!PlayerPrefs.HasKey(Constant._Weapon4))
        {
            PlayerPrefs.SetInt(Constant._Weapon4, 0);
        }
        if (!PlayerPrefs.HasKey(Constant._Weapon5))
        {
            PlayerPrefs.SetInt(Constant._Weapon5, 0);
        }
        if (!PlayerPrefs.HasKey("RateUs"))
        {
            PlayerPrefs.SetString("RateUs", "no");
        }
        if (!PlayerPrefs.HasKey("tutorial"))
        {
           PlayerPrefs.SetInt("tutorial", 0);
        }
        if (!PlayerPrefs.HasKey("huntingMode"))
        {
            PlayerPrefs.SetInt("huntingMode", 0);
        }
        if (!PlayerPrefs.HasKey("funMode"))
        {
            PlayerPrefs.SetInt("funMode", 0);
        }
        if (!PlayerPrefs.HasKey("freeMode"))
        {
            PlayerPrefs.SetInt("freeMode", 0);
        }

        if (!PlayerPrefs.HasKey("hLevelSelection"))
        {
            PlayerPrefs.SetInt("hLevelSelection", 1);
        }
        if (!PlayerPrefs.HasKey("hLevelComplete"))
        {
            // A count of 1 lets LevelManager unlock level 1 in hunting mode on the first run.
            PlayerPrefs.SetInt("hLevelComplete", 1);
        }

        if (!PlayerPrefs.HasKey("fLevelSelection"))
        {
            // This starts at 0, unlike the hunting default of 1; LevelManager overwrites it when
            // it opens in fun mode.
            PlayerPrefs.SetInt("fLevelSelection", 0);
        }
        if (!PlayerPrefs.HasKey("fLevelComplete"))
        {
            PlayerPrefs.SetInt("fLevelComplete", 1);
        }


        if (Constant.isMoveToLevelSelection)
        {
            Obj[0].SetActive(false);
            Obj[1].SetActive(true);
            Constant.isMoveToLevelSelection = false;
        }
        else
        {
            Obj[1].SetActive(false);
            Obj[0].SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
