/*
 * Drives the game through Program.Run with scripted commands and checks what it prints and leaves
 * in the scene. Play joins commands with semicolons and captures standard output, so each result
 * holds one status line per command plus Debug.Log lines such as "State: StateIdle". Each Run
 * rebuilds the scene, so a test may call Play more than once or step Program.Frames by hand
 * afterwards.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// One class: the engine's state is static, so the tests run one at a time.
public class GameTests
{
    private static string Play(string commands)
    {
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        Program.Run(new StringReader(commands.Replace(';', '\n')));
        return output.ToString();
    }

    private static GameObject Find(string name) => GameObject.Scene.Find(g => g.name == name);

    [Fact]
    public void StartPlaysTheIntroThenIdleThinksAfterSevenToTenSeconds()
    {
        // Clocks add up to 1.0, 8.8, 12.1 and 14.1, and "bogus" adds no frame; splitting at the
        // 8.8 line checks for no StateAction before it and StateAction first in the 3.3 s wait,
        // with the 12.1 Think line optional.
        string[] output = Play("wait 1;bogus;wait 7.8;wait 3.3;wait 2").Split("8.8 Idle -");
        Assert.Contains("1.0 Start -\ncannot read: bogus\nState: StateIdle\n", output[0]);
        Assert.DoesNotContain("StateAction", output[0]);
        Assert.Matches("^\nState: StateAction\n(12.1 Think -\n)?State: StateIdle\n", output[1]);
    }

    [Fact]
    public void ItchNeedsADragOverFiftyPixels()
    {
        // Pressed at the Body's centre at 2.1: the 40-pixel drag at 2.2 leaves it idle, the
        // 51-pixel one starts Itch, and 4.4 falls after the stub's two-second clip.
        string output = Play("wait 2;down 160 260;move 160 300;move 160 311;up;wait 2");
        Assert.Contains("2.2 Idle -\nState: StateItch\n2.3 Smile -", output);
        Assert.Contains("4.4 Idle -", output);
    }

    [Fact]
    public void SlapNeedsADragLeftOverTwentyPixels()
    {
        // On the Head: the 40-pixel upward move at 2.2 counts for nothing, a 15-pixel left drag at
        // 2.3 stays idle, and 21 pixels start SlapRight.
        string output = Play("wait 2;down 160 380;move 160 420;move 145 420;move 139 420;up;wait 2");
        Assert.Contains("2.3 Idle -\nState: StateSlapRight\n2.4 Slap -", output);
        Assert.Contains("4.5 Idle -", output);
    }

    [Fact]
    public void SlapFromTheLeftNeedsADragRightOverTwentyPixels()
    {
        string output = Play("wait 2;down 160 380;move 175 380;move 181 380;up;wait 2");
        Assert.Contains("2.2 Idle -\nState: StateSlapLeft\n2.3 slap_from_left -", output);
        Assert.Contains("4.4 Idle -", output);
    }

    [Fact]
    public void HarlemCrowdDancesAfterLoopsCountPassesUntilATap()
    {
        // Crowd(Clone) exists at 9.6 s with its three dancers on idle, and ten frames on they
        // dance; the second Play rebuilds the scene, so the tap at 10.7 ends that run's Harlem and
        // its clone.
        Play("menu 8;wait 9.5");
        Animation[] crowd = Find("Crowd(Clone)").GetComponentsInChildren<Animation>();
        Assert.NotEmpty(crowd);
        Assert.All(crowd, a => Assert.Equal("idle", a.current));
        Program.Frames(10);
        Assert.All(crowd, a => Assert.Equal("harlem", a.current));
        Assert.Contains("10.6 Harlem -\nState: StateIdle\n10.7 Idle -", Play("menu 8;wait 10.5;down 0 0"));
        Assert.Null(Find("Crowd(Clone)"));
    }

    [Fact]
    public void RagdollFollowsTheFingerUntilThreeSecondsAfterRelease()
    {
        // Pressing the Legs at 2.1 prints "-" for the animation from 2.2; released at 2.3, it
        // idles at 5.3. The dummy ends at the last finger point with the Floor's z of 10, and
        // inactive.
        string output = Play("wait 2;down 160 100;move 200 150;up;wait 2.7;wait 0.3");
        Assert.Contains("2.2 - -\n2.3 - -\n5.0 - -", output);
        Assert.Contains("5.3 Idle -", output);
        Assert.Same(Find("Legs").GetComponent<Rigidbody>(), Zombie.Instance.dummy.GetComponent<SpringJoint>().connectedBody);
        Assert.Equal(new Vector3(200, 150, 10), Zombie.Instance.dummy.position);
        Assert.False(Zombie.Instance.dummy.gameObject.activeSelf);
        Assert.True(Find("Tool").activeSelf);
    }

    [Fact]
    public void GangnamAndSleepPlayTheirMusicUntilATap()
    {
        string output = Play("menu 6;wait 5;down 0 0;up;menu 5;wait 2;wait 5;down 0 0;up;wait 2");
        Assert.Contains("5.1 Gangnam Gangnam\nState: StateIdle\n5.2 Idle -", output);
        Assert.Contains("5.4 SlipStart Dream\n7.4 SlipLoop Dream\n12.4 SlipLoop Dream\n12.5 SlipEnd -", output);
        Assert.Contains("14.6 Idle -", output);
    }

    [Fact]
    public void MoonwalkSwapsTheMeshesAndTheCameraUntilItEnds()
    {
        Play("menu 7;wait 1");
        Assert.Equal(new[] { false, false, true, true }, Array.ConvertAll(Zombie.Instance.ModelMeshRenderers, r => r.enabled));
        Assert.False(iPhoneGyroCam2.Instance.enabled);
        Assert.Equal(-150f, Zombie.Instance.CamButton.transform.localPosition.y);
        Program.Frames(20);
        Assert.Equal(new[] { true, true, false, false }, Array.ConvertAll(Zombie.Instance.ModelMeshRenderers, r => r.enabled));
        Assert.True(iPhoneGyroCam2.Instance.enabled);
        Assert.Equal(0f, Zombie.Instance.CamButton.transform.localPosition.y);
    }

    [Fact]
    public void WomanGunMoneyAndWavePlayOnceThenIdle()
    {
        Assert.Matches("(?s)0.1 Woman.*2.1 Idle.*2.2 Gun.*4.2 Idle.*4.3 Money.*6.3 Idle.*6.4 Wave.*8.4 Idle",
            Play("menu 9;wait 2;menu 10;wait 2;menu 11;wait 2;menu 16;wait 2"));
    }

    [Fact]
    public void TalkListensWhileRecordingThenPlaysItBackUntilStop()
    {
        // Record runs before its frame, at 2.0, so the five-second capture ends at 7.0, inside the
        // 3 s wait, and 7.1 prints Talk. In the second run the capture ends at 5.0, and stop gives
        // idle at 5.2.
        string output = Play("wait 2;play;wait 2;wait 3");
        Assert.Contains("2.1 ListenStart -\n4.1 ListenLoop -\nState: StateTalking\n7.1 Talk Recording", output);
        Assert.False(Zombie.Instance.PlayButton.activeSelf);
        Assert.True(Zombie.Instance.StopButton.activeSelf);
        Assert.Contains("5.1 Talk Recording\nState: StateIdle\n5.2 Idle -", Play("play;wait 5;stop"));
        Assert.True(Zombie.Instance.PlayButton.activeSelf);
    }

    [Fact]
    public void MenuSizesItsItemsByDistanceAndEasesToTheNearestOnRelease()
    {
        Play("");
        Transform menu = Find("Menu").transform, item = Find("Moonwalk").transform;
        menu.localPosition = new Vector3(-250, 0);
        Program.Frames(1);
        Assert.Equal(.6774f, item.localScale.x, 3);
        Assert.Equal(6.376f, item.localPosition.y, 3);
        Assert.Equal(118.1f, item.GetComponent<BoxCollider>().size.x, 1);
        // Set by hand, so only the first of the next frames sees a release; twenty frames give the
        // menu 2 s to settle on -240.
        Input.mouseUp = true;
        Program.Frames(20);
        Assert.Equal(-240f, menu.localPosition.x);
    }

    [Fact]
    public void CameraFollowsItsBoneAndTheGyroscope()
    {
        Play("");
        Find("FovBone").transform.localPosition = new Vector3(160, 200);
        // One frame at 1 rad/s turns the camera 0.1 × 57.29578 = 5.7296 degrees about y.
        Input.gyro.rotationRate = new Vector3(0, 1, 0);
        Program.Frames(1);
        Assert.Equal(30f, Camera.main.fieldOfView, 4);
        Assert.Equal(5.7296f, Camera.main.transform.eulerAngles.y, 4);
    }

#pragma warning disable CS0612
    [Fact]
    public void AudioControllerPlaysQueuedSoundsInTurnRandomOnesAndStops()
    {
        Play("");
        AudioClip a = new AudioClip { length = 1 }, b = new AudioClip { length = 1 };
        // Made after LayOut's Awake and Start calls, so this AudioController gets neither, though
        // Frames still updates it.
        AudioController audio = new GameObject("Audio").AddComponent<AudioController>();
        AudioSource source = audio.ASource = audio.gameObject.AddComponent<AudioSource>();
        audio.GameSounds.Add(new GameSound { Name = "s", Sounds = { a, b }, Loop = true });
        audio.PlayQueued("s");
        // Each clip lasts 1 s: at 1.5 the second plays, and at 2.5 the loop is back on the first.
        Program.Frames(15);
        Assert.Same(b, source.clip);
        Program.Frames(10);
        Assert.Same(a, source.clip);
        audio.Stop();
        Program.Frames(20);
        Assert.False(source.isPlaying);
        audio.PlayRandom("s");
        Assert.True(source.isPlaying);
    }
}
