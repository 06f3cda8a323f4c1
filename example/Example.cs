// The example: plays the engine's part for the scripts in src/ on the engine stand-in. It builds a
// scene's objects and fills their fields as the scene would, then takes commands, one a line:
// wait SECONDS, hit NAME, click METHOD, show [NAME].
using System;
using System.Globalization;
using System.Linq;
using MadLevelManager;
using UnityEngine;
using UnityEngine.UI;

public static class Example
{
    /// <summary>
    /// Each wait is run as frames of this length, so waits resolve to a tenth of a second; "wait 2"
    /// gives 2 / 0.1 = 20 frames.
    /// </summary>
    const float FrameTime = 0.1f;

    /// <summary>
    /// No frame runs until the first "wait", so no script's Awake or Start has run while the
    /// commands before it are read.
    /// </summary>
    public static int Main(string[] args)
    {
        if (!Build(args))
        {
            Console.WriteLine("usage: gameplay LEVEL CAR | loading StraightProgress|CircularProgress|BulletProgress | menu");
            return 1;
        }
        string line;
        while ((line = Console.ReadLine()) != null)
            Run(line);
        return 0;
    }

    /// <summary>
    /// Reset runs first so that each build starts from an empty scene and empty PlayerPrefs.
    /// Gameplay then writes its PlayerPrefs after the reset. Building fails, giving false, on an
    /// unknown scene or a wrong argument count. Extra words after "menu" are ignored.
    /// </summary>
    public static bool Build(string[] args)
    {
        Engine.Reset();
        string scene = args.Length > 0 ? args[0] : "";
        if (scene == "gameplay" && args.Length == 3)
            Gameplay(int.Parse(args[1]), int.Parse(args[2]));
        else if (scene == "loading" && args.Length == 2)
            Loading(Enum.Parse<ProgressHandler.ProgressTypes>(args[1]));
        else if (scene == "menu")
            Menu();
        else
            return false;
        return true;
    }

    public static void Run(string line)
    {
        // The line splits only at its first space, so the argument keeps any spaces after that. An
        // empty line gives the command "", which the switch passes over.
        string[] words = line.Trim().Split(' ', 2);
        string argument = words.Length > 1 ? words[1].Trim() : null;
        switch (words[0])
        {
            case "wait":
                // The argument is parsed with the invariant culture, so "0.5" reads the same in
                // any locale. Math.Round takes a fractional frame count to the nearest whole
                // number of frames.
                for (int i = (int)Math.Round(double.Parse(argument, CultureInfo.InvariantCulture) / FrameTime); i > 0; i--)
                    Engine.Frame(FrameTime);
                break;
            case "hit":
                // GameObject.Find sees active objects only, so a hidden object can't be hit.
                GameObject other = GameObject.Find(argument);
                if (other == null)
                    Console.WriteLine("no active object named " + argument);
                else
                    Engine.Collide(GameObject.Find("car" + inappurchase.count), other);
                break;
            case "click":
                // This takes the first behaviour, in the order objects were made, on an active
                // object whose type has a public method of that name. A disabled behaviour can
                // still match, because only activeSelf is checked.
                MonoBehaviour button = Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>())
                    .FirstOrDefault(b => b.GetType().GetMethod(argument) != null);
                if (button == null)
                    Console.WriteLine("no behaviour has " + argument);
                else
                    Engine.Send(button, argument);
                break;
            case "show":
                if (argument == null)
                    ShowScene();
                else
                    Show(argument);
                break;
            case "":
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }

    // The gameplay scene: the level in "CurrentLevel", the car in inappurchase.count.
    static void Gameplay(int level, int car)
    {
        // Gameplay is only reached after Engine.Reset in Build, so this value is the only key in
        // PlayerPrefs. LevelManger.LevelCompleted reads it back.
        PlayerPrefs.SetInt("CurrentLevel", level);
        inappurchase.count = car;

        // The level asset: the level list and the 20 levels, in one group.
        MadLevel.activeConfiguration = new MadLevelConfiguration();
        MadLevel.activeConfiguration.groups.Add(new MadLevelConfiguration.Group { id = 1, name = "Zoo" });
        // The list entry has order 0 and type Other, so a search for the next Level-type entry
        // never lands on it.
        MadLevel.activeConfiguration.levels.Add(new MadLevelConfiguration.Level { name = "LevelSelection", type = MadLevel.Type.Other, order = 0, groupId = 1 });
        for (int i = 1; i <= 20; i++)
            MadLevel.activeConfiguration.levels.Add(new MadLevelConfiguration.Level { name = "Level " + i, type = MadLevel.Type.Level, order = i, groupId = 1 });
        // The name must match one of the levels added above for MadLevel's look-ups to find it.
        // From "Level 20" there is no later Level-type entry in the group.
        MadLevel.currentLevelName = "Level " + level;

        RCCCarCamera camera = new GameObject("carcam").AddComponent<RCCCarCamera>();
        camera.distance = 10;
        camera.height = 3;
        // Each row has its own z, so rows never share a position. Their tags are what FindWithTag
        // and FindGameObjectWithTag match.
        GameObject[] cars = Row("car", 4, 0, "Player");
        GameObject[] animals = Row("animal", 12, 10, "Enemy");
        GameObject[] startparking = Row("startparking", 2, 20, "Carparking");
        GameObject[] endparking = Row("Endparking", 2, 30, "Endparking");
        GameObject[] men = Row("man", 2, 40);
        foreach (GameObject animal in animals)
            animal.AddComponent<Animation>();
        foreach (GameObject man in men)
            man.AddComponent<Men>();
        foreach (GameObject each in cars)
        {
            each.AddComponent<Rigidbody>();
            // Each car's caranim holds 12 inactive objects named after the car, such as
            // car0animal0 to car0animal11.
            each.AddComponent<CarCollision>().caranim = Row(each.name + "animal", 12, 0, active: false);
        }

        GameObject gameObject = new GameObject("GamePlay");
        AudioSource audio = gameObject.AddComponent<AudioSource>();
        audio.clip = new AudioClip { name = "music" };
        audio.loop = true;
        // The music is already playing before any script runs, as a scene's looping source would
        // be.
        audio.Play();
        GamePlay game = gameObject.AddComponent<GamePlay>();
        game.sound_touch = new AudioClip { name = "click" };
        game.car = cars;
        game.car1 = cars.Select(c => c.transform).ToArray();
        game.carcam = camera.gameObject;
        game.animals = animals;
        game.startparking = startparking;
        game.Endparking = endparking;
        game.man = men;
        // These rows start inactive, so Find can't see them until something calls SetActive(true)
        // on them.
        game.animcam = Row("animcam", 26, 0, active: false);
        game.carpos = Row("carpos", 12, 100);
        game.cagecam = Row("cagecam", 12, 0, active: false);
        game.cageanimals = Row("cageanimal", 12, 50);
        game.target = Row("target", 20, 0, active: false);
        game.timeMins = Add<Text>("timeMins");
        game.animtext = Add<Text>("animtext");
        game.txtscore = Add<Text>("txtscore");
        game.starttext = Add<Text>("starttext");
        game.endtext = Add<Text>("endtext");
        game.successScore = Add<Text>("successScore");
        game.failTextTotalScore = Add<Text>("failTextTotalScore");
        game.successTotalScore = Add<Text>("successTotalScore");
        game.successCanvas = Add<Canvas>("successCanvas");
        game.failed = Add<Canvas>("failed");
        game.paused = Add<Canvas>("paused");
        game.okcan = Add<Canvas>("okcan");
        game.endcan = Add<Canvas>("endcan");
        game.rcccanvas = Add<Canvas>("rcccanvas");
        // These three start hidden from Find and from the Awake pass of frames.
        game.levelup = Make("levelup", active: false);
        game.fail = Make("fail", active: false);
        game.pause1 = Make("pause1", active: false);
        game.minimap = Make("minimap");

        Parkingposition parking = Add<Parkingposition>("Parkingposition");
        parking.parking = startparking.Select(p => p.transform).ToArray();
        parking.Endparking = endparking.Select(p => p.transform).ToArray();
        parking.animals = animals.Select(a => a.transform).ToArray();
        parking.man = men.Select(m => m.transform).ToArray();
        parking.carparking = Row("carparking", 24, 200);
        parking.Endparkcol = Row("endparkcol", 12, 300);
        parking.Animalparking = Row("animalparking", 23, 400);
        parking.menpos = Row("menpos", 26, 500);

        Add<Choosecar>("Choosecar").choosecars = cars;
        Buttoncode buttons = Add<Buttoncode>("Buttoncode");
        buttons.starting = Add<Canvas>("starting");
        // The canvas object is active but the component is disabled, so "show" lists it as
        // disabled and ShowScene leaves it out.
        buttons.starting.enabled = false;
        // LevelManger.ins stays null until the first frame runs its Awake.
        Add<LevelManger>("LevelManger");
    }

    // The loading scene, in one of its three styles, letting the gameplay scene in.
    static void Loading(ProgressHandler.ProgressTypes style)
    {
        ProgressHandler handler = Add<ProgressHandler>("ProgressHandler");
        handler.progressType = style;
        handler.SceneName = "gameplay";
        handler.StraightProgress = Add<Image>("straightProgress");
        // The straight bar starts empty, and "show" prints its fill as the handler changes it.
        handler.StraightProgress.fillAmount = 0;
        handler.straightProgress = handler.StraightProgress.gameObject;
        handler.CircularProgress = Add<Image>("circularProgress");
        handler.circularProgress = handler.CircularProgress.gameObject;
        // The circular style gets an Animator so the state it plays is recorded and shown by
        // "show".
        handler.circularProgress.AddComponent<Animator>();
        handler.bulletProgress = Make("bulletProgress");
        handler.BulletPrefab = Make("bullet");
        // This object exists only under the tag "boundry", for a tag search to find it.
        Make("boundry", tag: "boundry");
    }

    // The menu scene: the turntable and the cross-promotion buttons.
    static void Menu()
    {
        Add<Rotate>("turntable");
        readTxtURL promo = Add<readTxtURL>("promo");
        promo.btnObject = Add<Image>("btn0").gameObject;
        promo.btnObject1 = Add<Image>("btn1").gameObject;
    }

    /// <summary>
    /// The new GameObject adds itself to Engine.objects. Making it inactive keeps it in the scene,
    /// but hidden from Find, the tag searches and the frames' Awake pass. y is always 0.
    /// </summary>
    static GameObject Make(string name, float x = 0, float z = 0, string tag = "Untagged", bool active = true)
    {
        GameObject made = new GameObject(name) { tag = tag };
        made.transform.position = new Vector3(x, 0, z);
        made.SetActive(active);
        return made;
    }

    static T Add<T>(string name) where T : Component, new()
    {
        // AddComponent copies the object's name to the component, so a component reports its
        // object's name.
        return Make(name).AddComponent<T>();
    }

    // NAME0, NAME1, ... ten apart along x.
    static GameObject[] Row(string name, int count, float z, string tag = "Untagged", bool active = true)
    {
        // Row("car", 4, 0) gives car0 to car3 at x 0, 10, 20, 30 and z 0.
        return Enumerable.Range(0, count).Select(i => Make(name + i, i * 10, z, tag, active)).ToArray();
    }

    static void ShowScene()
    {
        // Objects are listed in the order they were made.
        GameObject[] active = Engine.objects.Where(o => o.activeSelf).ToArray();
        Console.WriteLine("active: " + string.Join(" ", active.Select(o => o.name)));
        foreach (Text text in active.SelectMany(o => o.components.OfType<Text>()))
            Console.WriteLine("text " + text.name + ": " + text.text);
        // Only enabled canvases on active objects are listed.
        foreach (Canvas canvas in active.SelectMany(o => o.components.OfType<Canvas>()).Where(c => c.enabled))
            Console.WriteLine("canvas enabled: " + canvas.name);
    }

    static void Show(string name)
    {
        // Unlike Find, this also finds inactive objects, taking the first made with that name.
        GameObject shown = Engine.objects.FirstOrDefault(o => o.name == name);
        if (shown == null)
        {
            Console.WriteLine("no object named " + name);
            return;
        }
        Console.WriteLine(name + (shown.activeSelf ? " (active)" : " (inactive)") + ": position " + shown.transform.position + ", rotation " + shown.transform.eulerAngles);
        foreach (Component component in shown.components)
        {
            // A null from Held, as for Transform or a script, means the component is not printed.
            string held = Held(component);
            if (held != null)
                Console.WriteLine("  " + component.GetType().Name + ": " + held);
        }
    }

    static string Held(Component component)
    {
        // The first case whose type matches wins.
        switch (component)
        {
            case Rigidbody body: return "constraints " + body.constraints;
            case RCCCarCamera camera: return string.Format(CultureInfo.InvariantCulture, "distance {0}, height {1}", camera.distance, camera.height);
            case Animation animation: return "clip " + animation.playing;
            case Animator animator: return "state " + animator.playing;
            // The size comes from the sprite's rect, and the fill is printed with a dot as decimal
            // mark.
            case Image image: return (image.sprite == null ? "no sprite" : "sprite " + image.sprite.rect.width + "x" + image.sprite.rect.height) + ", fill " + image.fillAmount.ToString(CultureInfo.InvariantCulture);
            case Text text: return "text " + text.text;
            case Canvas canvas: return canvas.enabled ? "enabled" : "disabled";
            // With no clip, the ?. gives null and the line reads just "clip ".
            case AudioSource audio: return "clip " + audio.clip?.name + (audio.loop ? ", looping" : "") + (audio.isPlaying ? ", playing" : "");
            default: return null;
        }
    }
}
