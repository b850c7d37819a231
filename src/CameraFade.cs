/*
 * Shows a full-screen black Image and fades its alpha so the scene appears out of darkness. Awake
 * registers the static _instance and hides the image. FadeInFadeOut runs the coroutine in its
 * opaque-to-transparent direction, and the image is deactivated again when the fade ends.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class CameraFade : MonoBehaviour
{
    public Image img;
    public static CameraFade _instance;
    public float val = 1f;

    public void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }

        img.gameObject.SetActive(false);
    }

    public void FadeInFadeOut()
    {
        StartCoroutine(FadeImage(true));
    }

    IEnumerator FadeImage(bool fadeAway)
    {

        // fade from opaque to transparent
        if (fadeAway)
        {
            img.gameObject.SetActive(true);

            // val is the fade length in seconds. For example, with val = 1 at 60 fps alpha drops
            // by about 0.0167 per frame, reaching 0 after roughly one second.
            for (float i = 1; i >= 0; i -= Time.deltaTime/val )
            {
                img.color = new Color(0, 0, 0, i);
                yield return null;
            }
        }
        // fade from transparent to opaque
        else
        {
            for (float i = 0; i <= 1; i += Time.deltaTime / 2)
            {
                img.color = new Color(0,0,0,i);
                yield return null;
            }
        }
        // A zero-delay Invoke deactivates the image after the loop, so it stops covering the
        // screen.
        Invoke("hide", 0f);
    }

    void hide()
    {
        img.gameObject.SetActive(false);
    }
}
