/*
 * Drives the gameplay scene through Example.Build and Example.Run commands such as "wait", "click"
 * and "hit", then reads scene objects back by name to check how a level unfolds. SceneTest
 * captures everything written to the console, so tests can assert on printed load, ad and URL
 * lines, and its Get helpers look objects up in Engine.objects by name. Play builds the "gameplay"
 * scene for a level and car, runs the commands in order and returns the GamePlay component.
 * PlayerPrefs, GamePlay.timestop and engine time are static, so values carry from one step of a
 * test to the next.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MadLevelManager;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds a scene through the example and runs its commands, keeping what is printed.
public abstract class SceneTest
{
    /// <summary>
    /// Holds console text for one test instance, and xUnit makes a new instance for each test, so
    /// every test starts with an empty buffer.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    protected SceneTest()
    {
        // Console.SetOut is process-wide, so output from every later Example call lands here,
        // which only works because the assembly attribute keeps tests from running in parallel.
        System.Console.SetOut(output);
    }

    protected string Output { get { return output.ToString(); } }

    protected static void Build(params string[] args)
    {
        // A false result from Build fails the test at once, before any lookup can fail with a less
        // clear error.
        Assert.True(Example.Build(args));
    }

    protected static void Run(params string[] commands)
    {
        // Each command is a synchronous call, so commands finish one after another in the order
        // given.
        foreach (string command in commands)
            Example.Run(command);
    }

    protected static GameObject Get(string name)
    {
        // First throws InvalidOperationException when no object has the name, and takes the
        // earliest match when names repeat.
        return Engine.objects.First(o => o.name == name);
    }

    protected static T Get<T>(string name)
    {
        return Get(name).GetComponent<T>();
    }
}

public class GameplayTests : SceneTest
{
    static GamePlay Play(int level, int car, params string[] commands)
    {
        // The level and car numbers are passed as text arguments after the scene name.
        Build("gameplay", level.ToString(), car.ToString());
        Run(commands);
        return Get<GamePlay>("GamePlay");
    }

    static RigidbodyConstraints Car(int car)
    {
        return Get<Rigidbody>("car" + car).constraints;
    }

    static string Text(string name)
    {
        return Get<Text>(name).text;
    }

    [Fact]
    public void StartLevelPlaysTheIntroThenShowsTheFirstMarker()
    {
        // One second in, the intro is still running: the car is frozen, the animal and its camera
        // are shown, and MyTimer already lies between 73.5 and 74.5.
        GamePlay game = Play(1, 0, "wait 1");
        Assert.Equal("Tiger... bring back to the zoo. ", Text("starttext"));
        Assert.Equal("Level 1 Completed... ", Text("endtext"));
        Assert.Equal("1", Text("animtext"));
        Assert.Equal(Get("carpos0").transform.position, Get("car0").transform.position);
        Assert.Equal(270, Get("car0").transform.eulerAngles.y);
        Assert.Equal(Get("carparking1").transform.position, Get("startparking0").transform.position);
        Assert.Equal(Get("animalparking1").transform.position, Get("animal0").transform.position);
        Assert.True(Get("animal0").activeSelf && Get("animcam0").activeSelf);
        Assert.Equal(RigidbodyConstraints.FreezeAll, Car(0));
        Assert.InRange(game.MyTimer, 73.5f, 74.5f);

        // At 2.5 seconds the intro is over: the start marker shows, the animal is hidden and the
        // car is free, yet MyTimer stays put until the player presses Resume.
        Run("wait 1.5");
        Assert.True(Get("startparking0").activeSelf);
        Assert.False(Get("animal0").activeSelf);
        Assert.True(Get<Buttoncode>("Buttoncode").starting.enabled);
        Assert.Equal(RigidbodyConstraints.None, Car(0));
        float held = game.MyTimer;
        Run("wait 1");
        Assert.Equal(held, game.MyTimer);
    }

    [Fact]
    public void PickingUpAndDeliveringTheAnimalEndsTheLevelWithTheTimeBonus()
    {
        // After Resume, hitting the start marker begins the pickup, and for its duration the car
        // is frozen and the car canvas is hidden.
        Play(1, 0, "wait 2.5", "click Resume", "hit startparking0", "wait 1");
        Assert.Equal(RigidbodyConstraints.FreezeAll, Car(0));
        Assert.False(Get<Canvas>("rcccanvas").enabled);
        Assert.True(Get("man0").activeSelf && Get("animal0").activeSelf);
        // The keeper at menpos1 turns to the animal at animalparking1, straight behind him.
        Assert.Equal(180, Get("man0").transform.eulerAngles.y);

        // 1.5 seconds later the animal rides in the car, and the keeper and the loose animal are
        // gone.
        Run("wait 1.5");
        Assert.True(Get("car0animal0").activeSelf);
        Assert.False(Get("man0").activeSelf || Get("animal0").activeSelf);
        Assert.Equal(RigidbodyConstraints.None, Car(0));

        // Delivery cages the animal and counts animtext down to 0; the end canvas follows 2
        // seconds later and the level-up panel 3 seconds after that, with TOTALSCORE at 1000 in
        // both the prefs and the label.
        Run("hit Endparking0");
        Assert.True(Get("cageanimal0").activeSelf);
        Assert.Equal("0", Text("animtext"));
        Run("wait 2");
        Assert.True(Get<Canvas>("endcan").enabled);
        Run("wait 3");
        Assert.True(Get("levelup").activeSelf);
        Assert.Equal(1000, PlayerPrefs.GetInt("TOTALSCORE"));
        Assert.Equal("1000", Text("txtscore"));
    }

    [Fact]
    public void TwoAnimalLevelTakesBothBackBeforeTheLevelUp()
    {
        // Level 5 with car 1 has two animals, so after the first delivery animtext reads 1, the
        // second start marker appears and no level-up is shown yet.
        Play(5, 1, "wait 2.5", "click Resume", "hit startparking0", "wait 2.5", "hit Endparking0", "wait 2");
        Assert.Equal("1", Text("animtext"));
        Assert.True(Get("cageanimal4").activeSelf && Get("startparking1").activeSelf);
        Assert.False(Get("levelup").activeSelf);
        Assert.Equal(RigidbodyConstraints.None, Car(1));

        Run("hit startparking1", "wait 1");
        Assert.True(Get("man1").activeSelf && Get("animal5").activeSelf);
        Run("wait 1.5");
        Assert.True(Get("car1animal5").activeSelf);
        Run("hit Endparking1", "wait 5");
        Assert.Equal("0", Text("animtext"));
        Assert.True(Get("cageanimal5").activeSelf && Get("levelup").activeSelf);
        Assert.Equal(1200, PlayerPrefs.GetInt("TOTALSCORE"));
    }

    [Theory]
    [InlineData(200f, 1300)]
    [InlineData(150f, 1200)]
    [InlineData(100f, 1100)]
    [InlineData(50f, 1000)]
    [InlineData(25f, 900)]
    [InlineData(0.5f, 850)]
    [InlineData(0f, 0)]
    public void SuccessAddsTheBonusOfTheSecondsLeft(float secondsLeft, int bonus)
    {
        // Setting TOTALSCORE to 500 and calling success directly isolates the bonus: MyTimer 150
        // gives 500 + 1200 = 1700, 0.5 seconds still earns 850, and exactly 0 adds nothing.
        GamePlay game = Play(1, 0, "wait 2.5");
        PlayerPrefs.SetInt("TOTALSCORE", 500);
        game.MyTimer = secondsLeft;
        game.StartCoroutine(game.success());
        Run("wait 2");
        Assert.Equal(500 + bonus, PlayerPrefs.GetInt("TOTALSCORE"));
        Assert.True(Get("levelup").activeSelf);
    }

    [Fact]
    public void RunningOutOfTimeShowsTheFailPanelAndFreezesTheCar()
    {
        // 71 seconds after Resume the minutes label still reads 1 and there is no fail panel; 3
        // more seconds run out the clock, freeze the car and set timestop.
        Play(1, 0, "wait 2.5", "click Resume", "wait 71");
        Assert.Equal("1", Text("timeMins"));
        Assert.False(Get("fail").activeSelf);
        Run("wait 3");
        Assert.True(Get("fail").activeSelf);
        Assert.Equal(RigidbodyConstraints.FreezeAll, Car(0));
        Assert.True(GamePlay.timestop);
    }

    [Fact]
    public void PauseAndResumePlayTheClickThenTheMusicAgain()
    {
        // Pausing plays the click clip first and switches to looping music 0.2 seconds later;
        // Resume plays the click again, clears timestop and brings back the car canvas.
        Play(1, 0, "wait 2.5", "click pause");
        AudioSource audio = Get<AudioSource>("GamePlay");
        Assert.Equal("click", audio.clip.name);
        Assert.True(Get("pause1").activeSelf && GamePlay.timestop);
        Assert.Equal(RigidbodyConstraints.FreezeAll, Car(0));
        Run("wait 0.2");
        Assert.Equal("music", audio.clip.name);
        Assert.True(audio.loop && audio.isPlaying);

        Run("click Resume");
        Assert.Equal("click", audio.clip.name);
        Assert.False(Get("pause1").activeSelf || GamePlay.timestop);
        Assert.True(Get<Canvas>("rcccanvas").enabled);
        Assert.Equal(RigidbodyConstraints.None, Car(0));
    }

    [Theory]
    [InlineData("RestLevel", "Ad: AdMob interstitial\nLoadLevel: scene 0\n")]
    [InlineData("mainmenu", "LoadLevel: mainmenu\n")]
    [InlineData("rateus", "OpenURL: market://details?id=com.example.zoorescue\n")]
    public void ButtonsLoadOrOpenWhatTheyName(string button, string printed)
    {
        // Contains checks for a substring of all captured output, so other lines around the
        // expected one don't matter; rateus builds its store link from allAds.PACKAGE_NAME.
        Play(1, 0, "wait 2.5", "click " + button);
        Assert.Contains(printed, Output);
    }

    [Fact]
    public void NextLevelRecordsTheLevelThenLoadsTheLevelList()
    {
        // From level 3, NextLevel stores 2 stars for the level and unlocks level 4 before the
        // video ad and the LevelSelection load.
        Play(3, 0, "wait 2.5", "click NextLevel");
        Assert.Equal(2, PlayerPrefs.GetInt("Level3Stars"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level4Unlocked"));
        Assert.Contains("Ad: Unity Ads video\n", Output);
        Assert.Contains("LoadLevel: LevelSelection\n", Output);
    }

    [Theory]
    [InlineData("", "LoadLevel: LevelSelection\n")]
    [InlineData("MainLevel", "LoadLevel: MainLevel\n")]
    [InlineData("no Other", "Error: Cannot found level to get back to :-(\n")]
    public void LevelListIsMainLevelElseTheFirstOtherLevelOfTheGroup(string change, string printed)
    {
        Play(7, 0, "wait 0.1");
        // An Other level later in the group, and one earlier in another group, are passed over.
        List<MadLevelConfiguration.Level> levels = MadLevel.activeConfiguration.levels;
        MadLevel.activeConfiguration.groups.Add(new MadLevelConfiguration.Group { id = 2, name = "Bonus" });
        levels.Add(new MadLevelConfiguration.Level { name = "Credits", type = MadLevel.Type.Other, order = 30, groupId = 1 });
        levels.Add(new MadLevelConfiguration.Level { name = "BonusMenu", type = MadLevel.Type.Other, order = -1, groupId = 2 });
        // A Level named MainLevel wins even though it sits in another group.
        if (change == "MainLevel")
            levels.Add(new MadLevelConfiguration.Level { name = "MainLevel", type = MadLevel.Type.Level, order = 40, groupId = 2 });
        // Removing every Other level of group 1 leaves nothing to go back to, so an error line is
        // printed and no load happens.
        if (change == "no Other")
            levels.RemoveAll(level => level.groupId == 1 && level.type == MadLevel.Type.Other);
        Run("click LoadLevelSelectScreen");
        Assert.Contains(printed, Output);
    }

    [Theory]
    [InlineData(0, 12.79f, 5f)]
    [InlineData(2, 15f, 8.4f)]
    [InlineData(3, 10f, 3f)]
    public void ChoosecarShowsOnlyTheChosenCarAndPlacesTheCamera(int car, float distance, float height)
    {
        // Of car0 to car3 only the chosen car stays active, and carcam takes the distance and
        // height listed for that car.
        Play(1, car, "wait 0.1");
        Assert.Equal(new[] { car }, Enumerable.Range(0, 4).Where(i => Get("car" + i).activeSelf));
        RCCCarCamera camera = Get<RCCCarCamera>("carcam");
        Assert.Equal(distance, camera.distance);
        Assert.Equal(height, camera.height);
    }
}
