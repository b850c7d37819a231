/*
 * Holds game-wide shared state as static fields, which keep their values across scene loads. It
 * includes PlayerPrefs key names, per-level tables, store link strings and flags that gameplay
 * scripts set and read. GamePlayController resets many of the flags in Awake at the start of each
 * level. It also offers small helpers for toggling objects and loading scenes.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.SceneManagement;

public class Constant : MonoBehaviour
{
    #region Static Variable
    /// <summary>
    /// These strings are key names for PlayerPrefs, not the stored values themselves.
    /// </summary>
    public static string _Cash = "Cash";
    public static string _CurrentLevel = "currentLevel";
    public static string _LevelCompleted = "completed";
    public static string _Weapon0 = "Gun0";
    public static string _Weapon1 = "Gun1";
    public static string _Weapon2 = "Gun2";
    public static string _Weapon3 = "Gun3";
    public static string _Weapon4 = "Gun4";
    public static string _Weapon5 = "Gun5";
    public static string _Weapon6 = "Gun6";
    public static string _Weapon7 = "Gun7";
    public static string _Weapon8 = "Gun8";
    public static string _Weapon = "Gun";
    public static string _GameMusic = "Music";
    public static string _GameSound = "Sound";

    /// <summary>
    /// DolphinRide sets this to the rider's movement speed: 6 below the height threshold and 3
    /// above it.
    /// </summary>
    public static float fishSpeed = 0f;
    public static string _dName = string.Empty;
    public static int RateUsCount = 0;
    public static bool IsExitShow = false;
    public static int AdShown = 0;

    public static bool isBombDisplay = false;
    public static string _totalCash = "cash";
    public static string _devString = "_GT";

    public static bool _loadLevelSelection = false;

    public static int _bottleTotal = 0;
    public static int _bottleCount = 0;

    public static bool isCarEnter = false;
    public static bool isCarExit = true;

    public static bool gamepause = false;
    public static bool gameover = false;

    public static int weaponIndex = 0;

    public static bool isSoliderDied = false;
    public static bool isSoliderSet = false;
    public static bool isFireStart = false;

    public static int tempLevel = 1;

    public static bool ObjectiveShownComplte = false;

    public static bool isFishWaterSurfce = false;

    public static bool isObjectiveDisplay = false;
    public static bool isMoveToLevelSelection = false;

    public static int TotalEnemy = 0;
    public static int TotalRing = 0;
    public static int killEnemy = 0;
    public static bool isLevelUp = false;
    public static int TotalBomb = 0;
    public static int DifcuseBomb = 0;
    public static bool isTimeStart = false;
    public static bool isAdDisplayOnRestart = false;
    public static bool isAdDisplayOnMainMenu = false;
    public static int randomIncrement = 0;
    public static int moveToPosition = 0;
    public static int LevelNo = 0;
    public static bool _isCompanionActive = false;
    public static int[] randompos = new int[10];
    public static List<int> sortPos = new List<int>();
    /// <summary>
    /// Written by ChangeAimColor from the floor distance, and read by DolphinRide before moving
    /// down.
    /// </summary>
    public static bool isPlayerMovingDown = false;
    public static bool isLevelFail = false;
    public static bool isLevelComeplete = false;
    public static bool isAmmoOut = false;
    public static bool isLevelSelectionShown = false;
    public static bool isGameComplete = false;
    public static bool isGameOver = false;
    public static bool isTimeUp = false;
    public static bool isAmmoAddPanel = false;
    /// <summary>
    /// Level numbers start at 1, so the tables below are read with index CurrentLevelNo - 1.
    /// </summary>
    public static int CurrentLevelNo = 1;
    /// <summary>
    /// Incremented once per kill by FishKill and HumanKill. GamePlayController compares it with
    /// TotalRing to detect completion.
    /// </summary>
    public static int RingCount = 0;
    public static int _CNumber = 0;

    /// <summary>
    /// Seconds allowed per level, indexed by level - 1. For example, level 4 reads timeArr[3] =
    /// 360, a six-minute countdown.
    /// </summary>
    public static float[] timeArr = new float[] { 300f, 300f, 300f, 360f, 360f, 360f, 360f, 360f, 360f, 360f, 240f, 300f, 400f, 400f, 400f };
    public static int[] bulletArr = new int[] { 8, 9, 12, 12, 18, 15, 18, 19, 20, 22, 23, 23, 10, 10, 10, 10 };
    public static int[] bottleArr = new int[] { 4, 5, 7, 8, 12, 10, 13, 12, 13, 17, 15, 20, 10, 10, 10, 10 };
    /// <summary>
    /// GamePlayController uses this table as the kill target in hunting mode, and uses ringArr as
    /// the target in fun mode.
    /// </summary>
    public static int[] enemyArr = new int[] { 3, 5, 7, 20, 30, 8, 9, 11, 45, 16, 3, 3, 3, 3, 3, 3 };
    public static int[] ringArr = new int[] { 2, 3, 4, 4, 5, 6, 6, 8, 9, 12, 3, 3, 3, 3, 3, 3 };

    public static string GalvodexURLMoreApp_Android = "https://play.google.com/store/apps/developer?id=Sample+Studio";
    public static string GalvodexURLRate_Android = "https://play.google.com/store/apps/details?id=com.example.samplegame&hl=en";

    public static string GalvodexURLMoreApp_IOS = "https://itunes.apple.com/us/developer/sample-studio/id0000000000";
    public static string GalvodexURLRate_IOS = "https://itunes.apple.com/us/app/sample-game/id0000000000?mt=8";

    public static string TorterenURLMoreApp_Android = "https://play.google.com/store/apps/details?id=Second+Studio";
    public static string TorterenURLRate_Android = "https://play.google.com/store/apps/details?id=com.example.secondgame";

    public static string TorterenURLMoreApp_IOS = string.Empty;
    public static string TorterenURLRate_IOS = string.Empty;

    public static string PrivelinURLMoreApp_Android = "https://play.google.com/store/apps/developer?id=Third+Studio";
    public static string PrivelinURlRate_Android = "https://play.google.com/store/apps/details?id=&hl=en";

    public static string PrivelinURLMoreApp_IOS = string.Empty;
    public static string PrivelinURlRate_IOS = string.Empty; 
    #endregion

    /// <summary>
    /// Logs the object's name before toggling it, so obj must not be null.
    /// </summary>
    public static void ShowHideObject(GameObject obj, bool val)
    {
        Debug.Log("Object: " + obj.name + " Valaue: " + val);
        if (val)
        {
            obj.SetActive(true);
        }
        else
        {
            obj.SetActive(false);
        }
    }

    public static void LoadSceneName(string str)
    {
        SceneManager.LoadScene(str);
    }

    /// <summary>
    /// FadeIn and FadeOut have empty bodies and do nothing when called.
    /// </summary>
    public static void FadeIn(float t)
    {

    }

    public static void FadeOut(float t)
    {

    }
}
