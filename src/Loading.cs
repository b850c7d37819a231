/*
 * Loads the gameplay scene picked from the stored mode flags while filling a progress bar. Hunting
 * and fun both map to one scene and free mode to another. With no flag set, the coroutine ends at
 * once and the bar stays unchanged. The bar gains 10% per second of scaled time, and at 60%, about
 * five seconds after the first tick, scene activation is allowed.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class Loading : MonoBehaviour
{
    AsyncOperation async;
    float perx;
    public Image bar;
    private string sceneName = string.Empty;
    string str = string.Empty;

    void OnEnable()
    {
        if (PlayerPrefs.GetInt("huntingMode") == 1)
        {
            sceneName = "Level1";
        }
        else if (PlayerPrefs.GetInt("funMode") == 1)
        {
            sceneName = "Level1";
        }
        else if (PlayerPrefs.GetInt("freeMode") == 1)
        {
            sceneName = "FreeMode";
        }

        StartCoroutine(LoadScene());
    }

    IEnumerator LoadScene()
    {
        if (sceneName == string.Empty)
        {
            yield break;
        }
        load();
        async = Application.LoadLevelAsync(sceneName);
        // Holds the loaded scene inactive until ActivateScene flips this flag.
        async.allowSceneActivation = false;
        yield return async;
    }


    void SwitchScene()
    {
        Debug.Log("switching");
        if (async != null)
            async.allowSceneActivation = true;
    }

    public void ActivateScene()
    {
        if (async != null)
            async.allowSceneActivation = true;
    }

    void load()
    {
        InvokeRepeating("ProgressBarCount", 0, 1);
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
