/*
 * The game's scene, loaded as Unity would load it: the objects that the scripts' fields, Find
 * calls, tags and comments name, with the real scripts of src/ attached and their fields wired.
 * Art (models, tiles, sounds, effects) is a blank object. Do runs one of the player's commands,
 * Screen tells in one line what the screen shows.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Scene
{
    public GameObject canvas, cameraHandle, tiles, gameover, obstacle, ground;
    public GameObject[] runners = new GameObject[5], models, showcase, names;
    public scriptformenu menu;
    public playerandcamspawning spawn;
    public volumechange volume;
    public Intertialads ads;
    public rewardads reward;
    public Text score, coins, best, menucoins, runscore, charactername, cost;
    public bool quit;
    List<GameObject> seen = new List<GameObject>();

    /// <summary>
    /// Find returns the first active object named player in creation order, so when several runners
    /// are active this is the one with the lowest index.
    /// </summary>
    public GameObject runner => GameObject.Find("player");

    public Scene()
    {
        // Must come first: while Engine is loading, new objects are not live, so AddComponent and
        // SetActive send no Awake or OnEnable and every field below can be wired before any script
        // runs.
        Engine.Clear();
        // Main's loop stops once quit is set, both for the quit command and for any script that
        // calls Application.Quit.
        Application.quitting += () => quit = true;
        canvas = Seen("Canvas");
        Seen("settingoptions");
        Seen("charactercustomisationwindow");
        score = Label("0");
        coins = Label("0");
        best = Label("0");
        menucoins = Label("0");
        runscore = Label("0");

        menu = new GameObject("menu").AddComponent<scriptformenu>();
        menu.maingamemenuoptn = Seen("mainmenu");
        menu.soundon = Seen("soundon");
        menu.soundoff = Seen("soundoff", false);
        menu.musicon = Seen("musicon");
        menu.musicoff = Seen("musicoff", false);
        menu.SoundEffectclickingsound = Seen("click", false);
        menu.Music = Seen("Music");
        menu.maincamera = Seen("maincamera");
        menu.secondcamera = Seen("secondcamera", false);
        menu.characters = models = Many("model", false);
        // Of the five character models only the first shows at load.
        models[0].SetActive(true);
        foreach (var m in models)
            m.AddComponent<Animator>();
        menu.buyandselectbtn = new[] { Seen("buy", false), Seen("owned"), Seen("price", false), Seen("warning", false) };
        menu.selectbutton = new[] { Seen("select", false), Seen("selected") };
        menu.pausemenu = new[] { Seen("pausebutton"), Seen("pausepanel", false) };
        menu.buysound = Seen("buysound", false);
        menu.GameSound = new[] { Seen("dancemusic", false), menu.Music };
        menu.characternames = charactername = Label("Chintu");
        menu.Charactercost = cost = Label("");
        menu.textcoins = menucoins;
        // The menu gets the same runners array as the spawner, camera, tile manager and detector
        // below, so index i means the same character to all of them.
        menu.player = runners;

        // Five runners in character order, all named "player"; Find gets the one that shows.
        var effects = Many("tornado", false);
        // Order matters: volume takes sounds[2], the run music, further down.
        var sounds = new[] { Seen("jumpsound", false), Seen("coinsound", false), Seen("runmusic", false) };
        var glide = new[] { Seen("glide", false) };
        var trail = new[] { Seen("trail", false) };
        var run = new List<Behaviour>();
        // Each runner has its own scripts, but all five share the labels, the sound objects and
        // the glide, trail and tornado arrays.
        for (int i = 0; i < runners.Length; i++)
        {
            var r = runners[i] = new GameObject("player") { tag = "Player" };
            r.AddComponent<Rigidbody>();
            r.AddComponent<Animator>();
            r.AddComponent<Collider>();
            r.AddComponent<BetterJumpPhysics>();
            var m = r.AddComponent<playermovement>();
            m.jump = 8;
            m.flyheight = 10;
            m.scoretext = score;
            m.scorescreentext = runscore;
            m.bestscoretext = best;
            m.cointext = coins;
            m.coinmenutext = menucoins;
            m.soundsEffect = sounds;
            m.musicbutton = menu.musicon;
            m.soundbutton = menu.soundon;
            m.glidepower = glide;
            m.jumpTrail = trail;
            m.torando = effects;
            // Both scripts of each runner go into run; with the camera's added below, run holds
            // eleven behaviours.
            run.Add(m);
            run.Add(r.AddComponent<playeranimation>());
        }
        cameraHandle = new GameObject("CameraHandle");
        var cam = cameraHandle.AddComponent<CameraScript>();
        cam.player = runners;
        // Nothing is live yet, so turning these off sends no OnDisable, Load later sends them no
        // OnEnable, and Frame skips them until they are enabled again.
        run.Add(cam);
        // The run waits for the play button.
        foreach (var b in run)
            b.enabled = false;

        tiles = new GameObject("TileManager");
        var tm = tiles.AddComponent<TileManager>();
        tm.tileprefabs = Enumerable.Range(0, 15).Select(i => new GameObject("tile" + i)).ToArray();
        tm.playerTransform = runners;
        // While loading this only clears activeSelf, so Load skips it and TileManager gets Awake
        // and OnEnable only when the tiles object is activated.
        tiles.SetActive(false);

        spawn = new GameObject("play").AddComponent<playerandcamspawning>();
        spawn.player = runners;
        spawn.tilemanager = tiles;
        spawn.buttonclickingsound = menu.SoundEffectclickingsound;
        // The spawner gets the eleven run behaviours; the game-over script below gets the same
        // eleven plus the TileManager.
        spawn.components = run.ToArray();

        gameover = Seen("gameover", false);
        // Its script sits on the hidden game-over object, so it wakes only when that object is
        // first activated.
        var screen = gameover.AddComponent<startingcomponentsdisable>();
        screen.mycomp = run.Append(tm).ToArray();
        screen.tilemanager = tiles;
        screen.extrawall = Seen("extrawall", false);
        screen.scoremeter = Seen("scoremeter");
        screen.vidads = new GameObject("videoads");
        screen.vidads.AddComponent<videoadsscript>();
        screen.vidads.SetActive(false);

        obstacle = new GameObject("obstacle");
        var detector = obstacle.AddComponent<gameoverdetector>();
        detector.obj = gameover;
        detector.soundeffect = new[] { Seen("crashsound", false), Seen("gameoversound", false) };
        detector.allplayer = runners;
        detector.tornadoeffects = effects;

        var light = new GameObject("light");
        light.AddComponent<Light>();
        light.AddComponent<LightControl>();
        new GameObject("rendering").AddComponent<Rendering>();
        volume = new GameObject("volume").AddComponent<volumechange>();
        volume.Volume = volume.gameObject.AddComponent<Slider>();
        // Adds an AudioSource to the menu music, the dance music and the run music, in that order,
        // and hands the three to the volume script.
        volume.music = new[] { menu.Music, menu.GameSound[0], sounds[2] }.Select(o => o.AddComponent<AudioSource>()).ToArray();
        ads = new GameObject("ads").AddComponent<Intertialads>();
        reward = new GameObject("reward").AddComponent<rewardads>();
        reward.cointext = menucoins;
        showcase = Many("showcase", false);
        names = new[] { "Tony", "chinki", "Rony", "singham", "bhootiya" }.Select(n => new GameObject(n)).ToArray();
        foreach (var n in names)
        {
            // Each preview object shares the five showcase objects and starts hidden.
            n.AddComponent<characterenablescript>().players = showcase;
            n.SetActive(false);
        }
        ground = new GameObject("ground") { tag = "ground" };

        Engine.Load();
        // A zero-length frame: enabled scripts get Start, FixedUpdate and Update while deltaTime
        // is 0, so Time.time does not move.
        Engine.Frame(0);
    }

    /// <summary>
    /// One command of the player's: a button, a tap, what the physics reports, or a wait. Each but
    /// wait plays one frame after it.
    /// </summary>
    public void Do(string line)
    {
        // Main passes no blank line, so word[0] exists; words after the second are ignored.
        var word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var arg = word.Length > 1 ? word[1] : "";
        // Taken before the command runs, so r and hit stay the runner that showed before it, even
        // if the command switches runners.
        var r = runner;
        var hit = r.GetComponent<Collider>();
        switch (word[0])
        {
            case "play": spawn.playerspawn(); break;
            case "ok": gameover.SetActive(false); break;
            case "home": canvas.SetActive(true); break;
            case "claim": reward.claimads(); break;
            case "reward": reward.ShowRewardBasedAd(); break;
            case "interstitial": ads.show(); break;
            case "quit": menu.exitfromapplication(); return;
            case "volume":
                // Parsed with the invariant culture, so 0.5 is read with a dot; text that is not a
                // number throws, and Main prints the message.
                volume.Volume.value = float.Parse(arg, CultureInfo.InvariantCulture);
                volume.changevolume();
                break;
            case "show":
                // First throws when no preview has that name, and Main prints the message.
                var shown = names.First(n => n.name == arg);
                // Hiding and then showing makes Engine send OnEnable even when this preview was
                // already showing, since SetActive to the same state sends nothing.
                shown.SetActive(false);
                shown.SetActive(true);
                break;
            case "tap":
                // One touch of finger 0, just begun; it lasts one frame, as the end of Do clears
                // it.
                Input.touches = new[] { new Touch { fingerId = 0, phase = TouchPhase.Began } };
                // Only "tap button" sets overButton, so IsPointerOverGameObject reports the touch
                // as on a button.
                EventSystem.current.overButton = arg == "button";
                break;
            // Hit makes a fresh object tagged coin, and every script on the runner gets
            // OnCollisionEnter with it.
            case "coin": r.SendMessage("OnCollisionEnter", Hit("coin")); break;
            case "glide": r.SendMessage("OnCollisionEnter", Hit("flyingpower")); break;
            // Made after Load, so the new coincounterscript gets Awake and OnEnable at once,
            // before the trigger; the coin stays in the scene.
            case "cointrigger": Thing<coincounterscript>("coin").SendMessage("OnTriggerEnter", hit); break;
            case "score":
                var gate = Thing<scorecounter>("gate");
                gate.SendMessage("OnTriggerEnter", hit);
                // Removed after its trigger so gates do not pile up; Destroy also takes it off
                // Engine's object list.
                UnityEngine.Object.Destroy(gate);
                break;
            case "tornado":
                var t = Thing<tornado>("torando");
                // The collision is sent both ways: the runner hears of the tornado and the tornado
                // of the runner.
                t.tag = "torando";
                r.SendMessage("OnCollisionEnter", new Collision { gameObject = t });
                t.SendMessage("OnCollisionEnter", new Collision { gameObject = r });
                break;
            case "ground":
                // Puts the runner at y 0 before telling it that it touched the ground.
                r.transform.position = new Vector3(r.transform.position.x, 0, r.transform.position.z);
                r.SendMessage("OnCollisionEnter", new Collision { gameObject = ground });
                break;
            case "obstacle": obstacle.SendMessage("OnTriggerEnter", hit); break;
            case "wait":
                // Seconds times the frame rate, rounded: at a target of 60, wait 1.5 plays 90
                // frames of 1/60 s each, and the return skips the extra frame below.
                var frames = Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) * Application.targetFrameRate);
                for (int i = 0; i < frames; i++)
                    Engine.Frame(1f / Application.targetFrameRate);
                return;
            default:
                // The menu's buttons call scriptformenu's handlers by their own names.
                var handler = typeof(scriptformenu).GetMethod(word[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (handler == null)
                {
                    // An unknown word plays no frame.
                    Console.WriteLine("no such command: " + line);
                    return;
                }
                handler.Invoke(menu, null);
                break;
        }
        // Commands other than quit, wait and an unknown word end with one frame; touches and
        // overButton are cleared after it so a tap counts for a single frame.
        Engine.Frame(1f / Application.targetFrameRate);
        Input.touches = new Touch[0];
        EventSystem.current.overButton = false;
    }

    /// <summary>
    /// Numbers use the invariant culture and 0.##, so a height of 1.256 shows as 1.26 and 2 as 2;
    /// the animation part lists which of run, jump and hang the runner's Animator has true.
    /// </summary>
    public string Screen()
    {
        var r = runner;
        var at = r.transform.position;
        var cam = cameraHandle.transform.position;
        var anim = r.GetComponent<Animator>();
        return FormattableString.Invariant(
            $"score {score.text} coins {coins.text} best {best.text} last run {runscore.text} menu coins {menucoins.text}")
            + $" | {charactername.text} {cost.text} | runner {Array.IndexOf(runners, r)} "
            + FormattableString.Invariant($"y {at.y:0.##} z {at.z:0.##} up {r.GetComponent<Rigidbody>().velocity.y:0.##} ")
            + string.Join(" ", new[] { "run", "jump", "hang" }.Where(anim.GetBool))
            + FormattableString.Invariant($" | camera y {cam.y:0.##} z {cam.z:0.##} | tiles {tiles.transform.childCount} | time scale {Time.timeScale}")
            + " | showing: " + string.Join(" ", seen.Where(o => o.activeSelf).Select(o => o.name));
    }

    /// <summary>
    /// Objects made here are listed by Screen while active; during loading, SetActive only records
    /// activeSelf.
    /// </summary>
    GameObject Seen(string name, bool active = true)
    {
        var o = new GameObject(name);
        o.SetActive(active);
        seen.Add(o);
        return o;
    }

    GameObject[] Many(string name, bool active)
    {
        // Five objects named name0 to name4, for instance model0 to model4, all with the same
        // active state.
        return Enumerable.Range(0, 5).Select(i => Seen(name + i, active)).ToArray();
    }

    Text Label(string text)
    {
        // Labels are not made by Seen, so Screen reads their text but never lists them.
        var label = new GameObject("label").AddComponent<Text>();
        label.text = text;
        return label;
    }

    Collision Hit(string tag)
    {
        // Each call adds a new object to the scene, named and tagged alike, and it stays there.
        return new Collision { gameObject = new GameObject(tag) { tag = tag } };
    }

    GameObject Thing<T>(string name) where T : MonoBehaviour, new()
    {
        // After Load the object is live, so AddComponent wakes the script at once.
        var o = new GameObject(name);
        o.AddComponent<T>();
        return o;
    }
}
