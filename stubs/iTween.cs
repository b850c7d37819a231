// Stand-in for the iTween library's camera fade: a full-screen black image whose alpha is tweened
// over scaled time.
using UnityEngine;
using UnityEngine.UI;

public class iTween : MonoBehaviour
{
    static Image fade;
    float from, to, duration, elapsed;

    /// <summary>
    /// Adds the full-screen black image at alpha 0.
    /// </summary>
    public static void CameraFadeAdd()
    {
        fade = new GameObject("iTween Camera Fade").AddComponent<Image>();
        fade.color = new Color(0, 0, 0, 0);
    }

    /// <summary>
    /// Takes the image's alpha to amount over time scaled seconds.
    /// </summary>
    public static void CameraFadeTo(float amount, float time)
    {
        iTween tween = fade.gameObject.AddComponent<iTween>();
        tween.from = fade.color.a;
        tween.to = amount;
        tween.duration = time;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        fade.color = new Color(0, 0, 0, Mathf.Lerp(from, to, elapsed / duration));
    }
}
