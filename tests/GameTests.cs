/*
 * Drives the game with the same command lines the start reads, through Program.Open and
 * Program.Command, then checks the engine classes' static state: the loaded level, the last
 * frame's button labels, positions, Arnie's velocity and the clip set on an AudioSource. Expected
 * numbers follow from the fixed 0.02 s a frame (50 frames a second) with no gravity or drag. Open
 * rebuilds the scene and labels but leaves Input alone, so the constructor clears it.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in's state is static: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each one starts with no axis held and no key
    /// pressed.
    /// </summary>
    public GameTests()
    {
        Input.axes.Clear();
        Input.keys.Clear();
    }

    /// <summary>
    /// Each command runs at least one frame, so n commands without a wait are n frames.
    /// </summary>
    static void Play(params string[] commands)
    {
        foreach (string command in commands)
            Program.Command(command);
    }

    static string Level { get { return Application.loadedLevelName; } }
    static Vector3 At(string name) { return GameObject.Find(name).transform.position; }
    static string Clip(string name) { return GameObject.Find(name).GetComponent<AudioSource>().clip.name; }
    static Vector3 Velocity { get { return GameObject.Find("Arnie").GetComponent<Rigidbody>().velocity; } }

    static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.True(Vector3.Distance(expected, actual) < 0.01f, expected + " expected, " + actual + " found");
    }

    [Fact]
    public void TitleScreenPlayLoadsTheIntroStoryAndTheCreditsLoadNothing()
    {
        Program.Open("MainMenu");
        // The credits are a button whose click leaves the menu loaded; the text must match it
        // exactly, double space included.
        Play("click By  Alex Doe, Sam Roe, Jordan Poe, Casey Loe");
        Assert.Equal("MainMenu", Level);
        Play("click PLAY");
        Assert.Equal("IntroStory", Level);
    }

    [Theory]
    [InlineData("IntroStory", "Continue...", "Level1")]
    [InlineData("StoryAfterLevel1", "Continue...", "Level2")]
    [InlineData("StoryAfterLevel2", "Main Menu", "MainMenu")]
    public void StoryScreensLeadToTheNextScene(string story, string button, string next)
    {
        Program.Open(story);
        Play("click " + button);
        Assert.Equal(next, Level);
    }

    [Fact]
    public void HoldingAnAxisPushesArnieAlongXOrZ()
    {
        Program.Open("Level1");
        Play("axis Horizontal 1", "axis Vertical -1");
        Near(new Vector3(4, 0, -2), Velocity);   // speed 100 × 0.02 s a frame
        // Frame one gives velocity x 2 and x 0.04. Frame two adds 2 more and z −2, so x = 0.04 + 4
        // × 0.02 = 0.12 and z = −0.04, while y stays 1 without gravity.
        Near(new Vector3(0.12f, 1, -0.04f), At("Arnie"));
    }

    [Fact]
    public void SpaceJumpsOnlyOnTheGround()
    {
        Program.Open("Level1");
        Play("hit Ground", "press Space");
        Near(new Vector3(0, 5, 0), Velocity);   // jumpHeight 250 × 0.02 s
        Assert.Equal("jump", Clip("Arnie"));
        // Space is still held in the leave frame, which gives the second push of 5, and nothing
        // slows him during the wait.
        Play("leave Ground", "wait 5");
        Near(new Vector3(0, 10, 0), Velocity);   // the last push comes before he leaves, in that frame
    }

    [Fact]
    public void BoostChargesToFiveAndEUsesItAboveTwo()
    {
        Program.Open("Level1");
        Play("wait 149");
        Assert.Contains("Boost Amount: 0", GUI.labels);
        Play("press E");
        Assert.Contains("Boost Amount: 1", GUI.labels);   // ten charges of 0.1, one each 15 frames
        // At a boost of 1, pressing E gives no push.
        Near(new Vector3(0, 0, 0), Velocity);
        Play("release E", "wait 1000");
        Assert.Contains("Boost Amount: 5", GUI.labels);
        Play("press E", "wait 5");
        Near(new Vector3(0, 10, 0), Velocity);   // 5 × boostIntensity 100 × 0.02 s
        Assert.Equal("boost", Clip("Arnie"));
        Assert.Contains("Boost Amount: 0", GUI.labels);
    }

    [Fact]
    public void PickupsAreHiddenCountedAndHeard()
    {
        Program.Open("Level1");
        Play("enter Seed");
        Assert.Null(GameObject.Find("Seed"));
        Assert.Contains("Seeds Collected: 1/10", GUI.labels);
        Assert.Equal("seed", Clip("Arnie"));
        Play("enter Worm");
        Assert.Null(GameObject.Find("Worm"));
        Assert.Contains("Worms Squashed: 1/10", GUI.labels);
        Assert.Equal("worm", Clip("Arnie"));
        Play("enter Droplet");
        Assert.Null(GameObject.Find("Droplet"));
        Assert.Contains("Time Remaining: 69", GUI.labels);
        Assert.Equal("droplet", Clip("Arnie"));
    }

    [Fact]
    public void TheCountdownAndTheWaterRestartTheLevel()
    {
        Program.Open("Level1");
        Play("enter Seed");
        // A time left of 0.01 runs out in the next frame; after the restart the seed count is back
        // to 0.
        GameObject.Find("Arnie").GetComponent<ArnieController>().timeLeft = 0.01f;
        Play("wait 2");
        Assert.Equal("Level1", Level);
        Assert.Contains("Seeds Collected: 0/10", GUI.labels);
        // Hitting the Restart-tagged water reloads the level too, bringing the picked-up seed
        // back.
        Play("enter Seed", "hit Water", "wait 1");
        Assert.NotNull(GameObject.Find("Seed"));
        Assert.Contains("Seeds Collected: 0/10", GUI.labels);
    }

    [Theory]
    [InlineData("Level1", "StoryAfterLevel1")]
    [InlineData("Level2", "StoryAfterLevel2")]
    public void TheSeedPileEndsTheLevel(string level, string story)
    {
        Program.Open(level);
        Play("enter SeedPile");
        Assert.Equal(story, Level);
    }

    [Theory]
    [InlineData("Door1", "gate")]
    [InlineData("Worm", "worm")]
    [InlineData("Droplet", "droplet hit")]
    public void CollisionsPlayTheirClips(string name, string clip)
    {
        Program.Open("Level1");
        Play("hit " + name);
        Assert.Equal(clip, Clip("Arnie"));
    }

    [Fact]
    public void TheCameraTrailsArnieAndSettlesAtItsOffset()
    {
        Program.Open("Level1");
        Play("axis Horizontal 1");
        // After one frame Arnie is at x 0.04 and the camera at 0.04 × 0.04 = 0.0016, checked to
        // five places.
        Assert.Equal(At("Arnie").x * 0.04f, At("Camera").x, 5);   // deltaTime × damping 2 of the way
        // 21 pushes each way (the axis frame plus 20 waits) cancel, 42 − 42 = 0; the 300 frames
        // let the camera catch up.
        Play("wait 20", "axis Horizontal -1", "wait 20", "axis Horizontal 0", "wait 300");
        Near(new Vector3(0, 0, 0), Velocity);
        Near(At("Arnie") + new Vector3(0, 4, -10), At("Camera"));
    }

    [Fact]
    public void TheSwitchStartsAndStopsBothDoors()
    {
        Program.Open("Level1");
        Play("enter Switch");
        Assert.Equal("door", Clip("Door1"));
        Assert.Equal("door", Clip("Door2"));
        Play("wait 50");
        Near(new Vector3(5, 1, 0), At("Door1"));   // a second at speed 1 toward the end marker
        Near(new Vector3(8, 1, 0), At("Door2"));
        // Entering a second time stops both doors where they are.
        Play("enter Switch", "wait 50");
        Near(new Vector3(5, 1, 0), At("Door1"));
        // Move is still off after a worm's collider reaches the switch.
        GameObject.Find("Switch").SendMessage("OnTriggerEnter", GameObject.Find("Worm").GetComponent<Collider>());
        Assert.False(GameObject.Find("Door1").GetComponent<Move>().enabled);
    }

    [Theory]
    [InlineData("Log", 12, 13, 11)]
    [InlineData("LogOpposite", 18, 17, 19)]
    public void LogsTravelToTheEndAndBack(string log, float halfway, float back, float again)
    {
        Program.Open("Level1");
        Play("wait 101");
        Near(new Vector3(halfway, 0, 0), At(log));   // two seconds of four
        Play("wait 150");
        Near(new Vector3(back, 0, 0), At(log));      // a second after it turned at the end
        Play("wait 200");
        Near(new Vector3(again, 0, 0), At(log));     // a second after it set off again from the start
    }

    [Fact]
    public void TheStartSkipsALineItCannotRead()
    {
        // Three lines fail to parse, each for a different reason (no axis value, no number, no
        // such key), and are skipped; the fourth loads the intro, and Main returns at the end of
        // input.
        Console.SetIn(new StringReader("axis Horizontal\nwait x\npress Spacebar\nclick PLAY\n"));
        Program.Main();
        Assert.Equal("IntroStory", Level);
    }

    [Fact]
    public void TheSeedTurnsNinetyDegreesASecond()
    {
        Program.Open("Level1");
        Play("wait 50");
        // Fifty frames are one second; a precision of 2 allows for the float sums.
        Assert.Equal(90, GameObject.Find("Seed").transform.eulerAngles.y, 2);
    }

    [Fact]
    public void TheUITimerShowsTheSecondsLeftAndRestartsTheLevel()
    {
        Program.Open("Level1");
        Play("wait 75");
        GameObject timer = GameObject.Find("Timer");
        Assert.Equal("58", timer.GetComponent<Text>().text);
        // TimeIncrement raises the count by ten: 58 becomes 68 after one frame.
        timer.GetComponent<UITimer>().TimeIncrement();
        Play("wait 1");
        Assert.Equal("68", timer.GetComponent<Text>().text);
        timer.GetComponent<UITimer>().timeLeft = 0.01f;
        Play("wait 1");
        // Running the timer out restarts the level, so Find returns a newly built Timer.
        Assert.NotSame(timer, GameObject.Find("Timer"));
    }
}
