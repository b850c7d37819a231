/*
 * Chooses the level layout and player spawn point for the current mode when the scene starts.
 * Start first deactivates every level object, then activates only the one that matches the stored
 * selection.
 */
using UnityEngine;

public class LevelController : MonoBehaviour 
{
    public GameObject _player;
    public Transform[] _PlayerSP;
    public GameObject[] _levelObj;
    public GameObject[] _levelObj1;
    public Transform[] _PlayerSP1;
    private int tempLevelNo = 1;

	void Start () 
    {
        for (int i = 0; i < _levelObj.Length; i++)
        {
            _levelObj[i].SetActive(false);
        }

        for (int i = 0; i < _levelObj1.Length; i++)
        {
            _levelObj1[i].SetActive(false);
        }

        setLevelValue();
	}

    void setLevelValue()
    {
        // Hunting mode uses _levelObj1 and _PlayerSP1, and fun mode uses _levelObj and _PlayerSP.
        // Both are indexed by level - 1 with a default of level 1, so a fresh install gets element
        // 0. Free mode matches neither branch and leaves every level object inactive.
        if (PlayerPrefs.GetInt("huntingMode") == 1)
        {
            tempLevelNo = PlayerPrefs.GetInt("hLevelSelection", 1);
            _levelObj1[tempLevelNo - 1].SetActive(true);
            // Position and rotation both come from the spawn Transform, so the player faces the
            // direction set for that level.
            _player.transform.position = _PlayerSP1[tempLevelNo - 1].position;
            _player.transform.rotation = _PlayerSP1[tempLevelNo - 1].rotation;
        }
        else if (PlayerPrefs.GetInt("funMode") == 1)
        {
            tempLevelNo = PlayerPrefs.GetInt("fLevelSelection", 1);
            _levelObj[tempLevelNo - 1].SetActive(true);
            _player.transform.position = _PlayerSP[tempLevelNo - 1].position;
            _player.transform.rotation = _PlayerSP[tempLevelNo - 1].rotation;
        }
    }
}
