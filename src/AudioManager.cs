/*
 * Plays the game's sound effects and controls background music from one shared component. Gameplay
 * and UI scripts reach it through the static _Instance and call one method per event. Each effect
 * is played with PlayOneShot on the AudioSource attached to this object. Music is a separate
 * source, adSource[1], which is switched on and off by activating its GameObject.
 * GamePlayController also changes the volume of adSource[0] and adSource[1] directly.
 */
using UnityEngine;
public class AudioManager : MonoBehaviour
{
	public AudioSource[] adSource;

    public AudioClip ButtonClick;
    public AudioClip ButtonClick1;

    public AudioClip LevelFialSound;
    public AudioClip LevelCompleteSound;

    public AudioClip textSound;
    public AudioClip bottleBreak;

    public AudioClip enemyDiedSound;

    public AudioClip ringCollectSound;

    public static AudioManager _Instance;
    void Awake()
    {
    }

	void Start ()
    {
        // The first instance to reach Start becomes _Instance, and later ones leave it unchanged.
        // Because this happens in Start, not Awake, another object's Awake during the same scene
        // load can still find _Instance null.
        if (_Instance == null)
        {
            _Instance = this;
        }
	}

    public void buttonSound()
    {
        // Each fixed-clip method plays only when its clip is assigned and this object has an
        // AudioSource. PlayOneShot lets clips overlap without replacing the source's own clip.
        if (ButtonClick && GetComponent<AudioSource>())
        {
            GetComponent<AudioSource>().PlayOneShot(ButtonClick);
        }
    }

    public void buttonSound1()
    {
        if (ButtonClick1 && GetComponent<AudioSource>())
        {
            GetComponent<AudioSource>().PlayOneShot(ButtonClick1);
        }
    }

    public void levelFailSound()
    {
        if (LevelFialSound && GetComponent<AudioSource>())
        {
            GetComponent<AudioSource>().PlayOneShot(LevelFialSound);
        }
    }

    public void levelCompleteSound()
    {
        if (LevelCompleteSound && GetComponent<AudioSource>())
        {
            GetComponent<AudioSource>().PlayOneShot(LevelCompleteSound);
        }
    }

    public void txtWriteeSound()
    {
        if (textSound && GetComponent<AudioSource>())
        {
            GetComponent<AudioSource>().PlayOneShot(textSound);
        }
    }

    public void EnemyDeath()
    {
        if (enemyDiedSound && GetComponent<AudioSource>())
        {
            GetComponent<AudioSource>().PlayOneShot(enemyDiedSound);
        }
    }

    public void OnRingCollectSound()
    {
        if (ringCollectSound)
        {
            GetComponent<AudioSource>().PlayOneShot(ringCollectSound);
        }
    }

    public void BottleBreakSound()
    {
        if (bottleBreak && GetComponent<AudioSource>())
        {
            GetComponent<AudioSource>().PlayOneShot(bottleBreak);
        }
    }

    /// <summary>
    /// Plays whatever clip the caller passes, so FishKill and HumanKill can supply their own death
    /// sounds.
    /// </summary>
    public void OnHuntingFishSound(AudioClip clip)
    {
        if (clip != null)
        {
            GetComponent<AudioSource>().PlayOneShot(clip);
        }
    }

    public void OnHuntingFishSound()
    {
    }

    public void PlayBgMusic()
    {
        // Music is started by activating adSource[1]'s GameObject rather than by calling Play, so
        // whether it plays on activation depends on that source's own settings.
        if (adSource[1])
        {
            adSource[1].gameObject.SetActive(true);
        }
    }

    public void stopBgMusic()
    {
        if (adSource[1])
        {
            adSource[1].gameObject.SetActive(false);
        }
    }
}
