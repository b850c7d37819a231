// The launcher's scenes, in place of Unity's scene files: each builds in code only what the scripts
// look up or are wired to. Art and sounds are blank placeholders.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

public static class Scenes
{
    /// <summary>
    /// Scene 0: the main menu with its exit panel, mode selection, level selection and loading.
    /// </summary>
    public static Action Menu()
    {
        // Each builder runs inside LoadScene with messages held back, so no Awake or OnEnable runs
        // until it returns. Setting fields after AddComponent is therefore still in time.
        Audio();
        Obj("UserPreferences").AddComponent<UserPreferences>();
        VariableIntilize init = Obj("VariableIntilize").AddComponent<VariableIntilize>();
        GameObject canvas = Obj("Canvas");
        GameObject main = Obj("MainMenu", canvas);
        GameObject modes = Obj("ModeSelection", canvas, false);
        GameObject levels = Obj("LevelSelection", canvas, false);
        GameObject loading = Obj("Loading", canvas, false);
        init.Obj = new[] { main, levels };

        mmManager mm = main.AddComponent<mmManager>();
        mm.levelPanel = modes;
        mm.exitPanel = Obj("ExitPanel", main, false);
        Label("Title", mm.exitPanel, "Exit the game?");
        // All six buttons share _OnButtonPress, which receives the button's own object to tell
        // them apart. b is declared inside the loop, so each lambda keeps its own. Yes and No sit
        // under ExitPanel, which starts inactive, so they cannot be tapped until it is shown.
        foreach (string name in new[] { "Play", "More", "Rate", "FreeCoins", "Yes", "No" })
        {
            GameObject b = Btn(name, name == "Yes" || name == "No" ? mm.exitPanel : main, null).gameObject;
            b.GetComponent<Button>().onClick = () => mm._OnButtonPress(b);
        }
        Btn("Ad1", main, mm.OnAd1);
        Btn("Ad2", main, mm.OnAd2);
        Btn("Ad3", main, mm.OnAd3);
        Btn("Ad4", main, mm.OnAd4);

        modeSelection ms = modes.AddComponent<modeSelection>();
        ms.backPanel = main;
        // Lined up by index with the mode buttons below: entries 0 and 1 are LevelSelection, and
        // entry 2 is Loading.
        ms.nextPanel = new[] { levels, levels, loading };
        // ToArray runs the Select once, so each mode button and its Highlight child are made
        // exactly once, and each lambda captures its own b.
        ms.modeButton = new[] { "Attack", "Coins", "Free" }.Select(name =>
        {
            Button b = Btn(name, modes, null);
            b.onClick = () => ms._OnModeHandler(b);
            Img("Highlight", b.gameObject);
            return b.gameObject;
        }).ToArray();
        ms.hImage = new[] { Img("HuntingImage", modes), Img("FunImage", modes), Img("FreeImage", modes) };
        ms._next = Btn("Next", modes, ms._OnNext);
        Btn("Back", modes, ms._OnBack);

        LevelManager lm = levels.AddComponent<LevelManager>();
        lm.mainPanel = modes;
        lm.loading = loading;
        lm.level = new GameObject[10];
        lm.lockImg = new GameObject[10];
        lm.replaceImage = new GameObject[10];
        // These are the ten level buttons, each with Lock and Highlight children. n copies i + 1
        // because the lambdas would otherwise share the for variable and read 10 after the loop.
        // With n, Level1 calls OnClickLevel(1) and Level10 calls OnClickLevel(10).
        for (int i = 0; i < 10; i++)
        {
            int n = i + 1;
            lm.level[i] = Btn("Level" + n, levels, () => lm.OnClickLevel(n)).gameObject;
            lm.lockImg[i] = Img("Lock", lm.level[i]).gameObject;
            lm.replaceImage[i] = Img("Highlight", lm.level[i]).gameObject;
        }
        lm._next = Btn("LevelNext", levels, lm.NextButton).gameObject;
        Btn("LevelBack", levels, lm.BackButton);
        lm.leftArrow = Btn("Left", levels, lm._OnLeft).gameObject;
        lm.rightArrow = Btn("Right", levels, lm._OnRight).gameObject;

        Image bar = Img("Bar", loading);
        // The progress bar starts empty and is handed to the Loading script on the Loading panel,
        // which itself starts inactive.
        bar.fillAmount = 0f;
        loading.AddComponent<Loading>().bar = bar;
        // Nothing needs to run once this scene has loaded.
        return null;
    }

    /// <summary>
    /// Scene 1: the rider in the chosen hunting or fun level, with the level HUD; the scene fades
    /// in once it has loaded.
    /// </summary>
    public static Action Level1()
    {
        Audio();
        // One Blood object is shared by every target in the scene.
        GameObject blood = Obj("Blood");
        DolphinRide ride = World();
        LevelController lc = Obj("LevelController").AddComponent<LevelController>();
        lc._player = ride.gameObject;
        lc._levelObj1 = new GameObject[10];
        lc._PlayerSP1 = new Transform[10];
        lc._levelObj = new GameObject[10];
        lc._PlayerSP = new Transform[10];
        // This builds twenty level roots, all active. Hunting(n) has its spawn at (i*100, 90, 0)
        // and enemies every 3 units from z 5, cycling fish, human and swimmer. Fun(n) sits at z
        // 1000, with a balloon at 1005 and rings every 3 units from 1008. For i = 2, the hunting
        // spawn is (200, 90, 0) and its first two enemies are at (200, 90, 5) and (200, 90, 8).
        for (int i = 0; i < 10; i++)
        {
            lc._levelObj1[i] = Obj("Hunting" + (i + 1));
            lc._PlayerSP1[i] = Spawn(lc._levelObj1[i], new Vector3(i * 100, 90, 0));
            // Constant.enemyArr and Constant.ringArr need at least ten entries each, or indexing
            // throws while the scene builds.
            for (int k = 0; k < Constant.enemyArr[i]; k++)
            {
                Target(k % 3, lc._levelObj1[i], new Vector3(i * 100, 90, 5 + 3 * k), blood);
            }
            lc._levelObj[i] = Obj("Fun" + (i + 1));
            lc._PlayerSP[i] = Spawn(lc._levelObj[i], new Vector3(i * 100, 90, 1000));
            Target(4, lc._levelObj[i], new Vector3(i * 100, 90, 1005), blood);
            for (int k = 0; k < Constant.ringArr[i]; k++)
            {
                Target(3, lc._levelObj[i], new Vector3(i * 100, 90, 1008 + 3 * k), blood);
            }
        }

        GameObject canvas = Obj("Canvas");
        GamePlayController gpc = canvas.AddComponent<GamePlayController>();
        gpc.lblTime = Label("Time", canvas, "");
        gpc.lblKill = Label("Kills", canvas, "");
        Btn("Pause", canvas, gpc.OnPause);
        Btn("Objective", canvas, gpc.ObjecticeShown);
        Controls(canvas, ride);
        gpc.objectivePanel = Obj("ObjectivePanel", canvas);
        // The intro text starts empty, with a UITextTypeWriter on the same object.
        Label("Intro", gpc.objectivePanel, "").gameObject.AddComponent<UITextTypeWriter>();
        Btn("OK", gpc.objectivePanel, gpc.OKButton);
        gpc.pausePanel = Obj("PausePanel", canvas, false);
        Label("Title", gpc.pausePanel, "Paused");
        Btn("Resume", gpc.pausePanel, gpc.OnResume);
        Btn("Restart", gpc.pausePanel, gpc.OnRestart);
        Btn("Menu", gpc.pausePanel, gpc.MainMenu);
        gpc.gFailPanel = Obj("FailPanel", canvas, false);
        Label("Title", gpc.gFailPanel, "Level failed");
        Btn("FailRestart", gpc.gFailPanel, gpc.OnRestart);
        Btn("FailMenu", gpc.gFailPanel, gpc.MainMenu);
        gpc.gCompletePanel = Obj("CompletePanel", canvas, false);
        Label("Title", gpc.gCompletePanel, "Level complete");
        gpc._next = Btn("Next", gpc.gCompletePanel, gpc.NextLevel).gameObject;
        // The rate button is made with no action, because its click goes to a RateButton component
        // that is then added to its own object.
        Button rate = Btn("RateButton", gpc.gCompletePanel, null);
        rate.onClick = rate.gameObject.AddComponent<RateButton>().RateButtonClick;
        Btn("Ad1", gpc.gCompletePanel, gpc.OnAd1);
        Btn("Ad2", gpc.gCompletePanel, gpc.OnAd2);
        Btn("Ad3", gpc.gCompletePanel, gpc.OnAd3);
        Btn("Ad4", gpc.gCompletePanel, gpc.OnAd4);
        gpc.RateDialog = Obj("RateDialog", canvas, false);
        RateUsScript rus = gpc.RateDialog.AddComponent<RateUsScript>();
        Label("Title", gpc.RateDialog, "Rate us?");
        Btn("Later", gpc.RateDialog, rus.Later);
        Btn("Rate", gpc.RateDialog, rus.Rate);
        Btn("Never", gpc.RateDialog, rus.Never);
        gpc.loading = Obj("Loading", canvas, false);
        Label("Title", gpc.loading, "Loading...");
        // The fade image starts opaque black. FadeInFadeOut is returned so that LoadScene calls it
        // after every script in the scene has woken.
        CameraFade fade = Obj("CameraFade", canvas).AddComponent<CameraFade>();
        fade.img = Img("FadeImage", fade.gameObject);
        fade.img.color = new Color(0, 0, 0, 1);
        return fade.FadeInFadeOut;
    }

    /// <summary>
    /// Scene 2: the rider among a few targets of each kind, with the pause HUD.
    /// </summary>
    public static Action FreeMode()
    {
        Audio();
        GameObject blood = Obj("Blood");
        DolphinRide ride = World();
        GameObject targets = Obj("Targets");
        // Ten targets run along z from 6, every 3 units. k % 5 cycles through all five kinds,
        // giving two of each.
        for (int k = 0; k < 10; k++)
        {
            Target(k % 5, targets, new Vector3(0, 90, 6 + 3 * k), blood);
        }
        GameObject canvas = Obj("Canvas");
        pauseScript ps = canvas.AddComponent<pauseScript>();
        Btn("Pause", canvas, ps._OnPause);
        Controls(canvas, ride);
        ps.pPanel = Obj("PausePanel", canvas, false);
        Label("Title", ps.pPanel, "Paused");
        Btn("Resume", ps.pPanel, ps._OnResume);
        Btn("Restart", ps.pPanel, ps._OnRestart);
        Btn("Menu", ps.pPanel, ps._OnMain);
        return null;
    }

    /// <summary>
    /// A null parent makes a root object. Passing active as false hides the object and its whole
    /// subtree from Live, Tap and Show until something activates it.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        GameObject g = new GameObject(name);
        g.transform.parent = parent?.transform;
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// click may be null; callers that need the Button itself set onClick or onDown afterwards.
    /// </summary>
    static Button Btn(string name, GameObject parent, Action click)
    {
        Button b = Obj(name, parent).AddComponent<Button>();
        b.onClick = click;
        return b;
    }

    static Text Label(string name, GameObject parent, string text)
    {
        Text t = Obj(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    static Image Img(string name, GameObject parent)
    {
        return Obj(name, parent).AddComponent<Image>();
    }

    /// <summary>
    /// A clip that holds only a name, which AudioSource.PlayOneShot prints when the clip is played.
    /// </summary>
    static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }

    /// <summary>
    /// The spawn is a child of its level, but it is placed at the given world position.
    /// </summary>
    static Transform Spawn(GameObject level, Vector3 position)
    {
        Transform t = Obj("Spawn", level).transform;
        t.position = position;
        return t;
    }

    /// <summary>
    /// Made first in every scene, so that its Start runs before any script plays a sound.
    /// </summary>
    static void Audio()
    {
        GameObject g = Obj("AudioManager");
        AudioSource source = g.AddComponent<AudioSource>();
        AudioManager am = g.AddComponent<AudioManager>();
        // adSource[0] is on the manager's own object and adSource[1] on its As child; Program.Show
        // reads the second as the music volume.
        am.adSource = new[] { source, Obj("As", g).AddComponent<AudioSource>() };
        // Every public AudioClip field of AudioManager gets a clip named after the field, so each
        // of those fields holds a clip before any script starts.
        foreach (FieldInfo f in typeof(AudioManager).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
        {
            f.SetValue(am, Clip(f.Name));
        }
    }

    /// <summary>
    /// The rider at the surface, the floor 40 units below and the camera that follows the rider.
    /// </summary>
    static DolphinRide World()
    {
        GameObject rider = Obj("Rider");
        rider.transform.position = new Vector3(0, 90, 0);
        rider.AddComponent<CharacterController>();
        // This is the rider's one animation state. Animation looks states up by name, so playing
        // any other name finds nothing, and isPlaying stays false.
        rider.AddComponent<Animation>().states.Add(new AnimationState { name = "Swim attack 2" });
        rider.AddComponent<ThidPersonExampleController>();
        DolphinRide ride = rider.AddComponent<DolphinRide>();
        rider.AddComponent<ChangeAimColor>();
        // A child placed 1.5 units ahead of the rider, with the FishFront tag and a box collider.
        // As a child, it moves and turns with the rider.
        GameObject front = Obj("FishFront", rider);
        front.tag = "FishFront";
        front.transform.localPosition = new Vector3(0, 0, 1.5f);
        front.AddComponent<BoxCollider>();

        GameObject floor = Obj("Floor");
        floor.tag = "floor";
        // The floor sits at y 50, which is 40 below the rider and below every level's targets at y
        // 90.
        floor.transform.position = new Vector3(0, 50, 0);
        floor.transform.localScale = new Vector3(5000, 1, 5000);
        floor.AddComponent<BoxCollider>();

        SmoothFollow cam = Obj("Main Camera").AddComponent<SmoothFollow>();
        // These SmoothFollow fields are private, so they are set by reflection. If one is renamed,
        // GetField returns null and SetValue throws while the scene builds.
        foreach ((string field, object value) in new (string, object)[] { ("target", rider.transform), ("rotationDamping", 3f), ("heightDamping", 2f) })
        {
            typeof(SmoothFollow).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(cam, value);
        }
        return ride;
    }

    /// <summary>
    /// The rider's Up and Down buttons act while held; Attack is a tap.
    /// </summary>
    static void Controls(GameObject canvas, DolphinRide ride)
    {
        Button up = Btn("Up", canvas, null);
        // onDown passes true to the move; both buttons share DontMove as their onUp.
        up.onDown = () => ride.MoveUp(true);
        up.onUp = ride.DontMove;
        Button down = Btn("Down", canvas, null);
        down.onDown = () => ride.MoveDown(true);
        down.onUp = ride.DontMove;
        Btn("Attack", canvas, ride.OnDolphinRide);
    }

    /// <summary>
    /// A target of kind 0 fish, 1 human, 2 swimmer, 3 ring or 4 balloon, with the child each
    /// script hides when it is hit.
    /// </summary>
    static void Target(int kind, GameObject parent, Vector3 position, GameObject blood)
    {
        // kind indexes the names, so only 0 to 4 are valid. A Skin child is made for every kind,
        // but only the swimmer's script is given it.
        GameObject g = Obj(new[] { "Fish", "Human", "Swimmer", "Ring", "Balloon" }[kind], parent);
        g.transform.position = position;
        GameObject skin = Obj("Skin", g);
        switch (kind)
        {
            case 0:
                g.AddComponent<CapsuleCollider>();
                FishKill fish = g.AddComponent<FishKill>();
                fish.blood = blood;
                fish.dieSound = Clip("FishDie");
                break;
            case 1:
                g.AddComponent<CapsuleCollider>();
                HumanKill human = g.AddComponent<HumanKill>();
                human.blood = blood;
                human.dieSound = Clip("HumanDie");
                break;
            case 2:
                // The swimmer's collider and script sit on a Body child, not on the target root.
                GameObject body = Obj("Body", g);
                body.AddComponent<CapsuleCollider>();
                SwimingGirlKill swimmer = body.AddComponent<SwimingGirlKill>();
                swimmer.blood = blood;
                swimmer.skin = skin;
                swimmer.dieSound = Clip("SwimmerDie");
                break;
            case 3:
                g.AddComponent<BoxCollider>();
                g.AddComponent<MeshRenderer>();
                g.AddComponent<RingCollection>().clip = Clip("RingCollect");
                break;
            default:
                g.AddComponent<BoxCollider>();
                // Balloons start kinematic and without gravity, so Show does not list them as
                // flying until a script changes that.
                Rigidbody rb = g.AddComponent<Rigidbody>();
                rb.isKinematic = true;
                rb.useGravity = false;
                g.AddComponent<baloonScript>().clip = Clip("BalloonHit");
                break;
        }
    }
}
