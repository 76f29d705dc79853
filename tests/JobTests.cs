/*
 * Checks each job of the game's scenes end to end through a static Host. Each test loads a scene,
 * steps it forward in fixed time slices, clicks buttons or sends messages by object name, and then
 * asserts on objects, components, animator triggers and singletons. The engine and the singleton
 * instances are shared state, so every test runs on its own after the constructor has reset the
 * host and registered the scenes. Most timings wait just past a delay the scenes use, or stop just
 * short of it.
 */
using System;
using Cinemachine;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine and the singletons are static: one test at a time, each on a reset host.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One short test a job of shared/DESIGN.md, on the scenes as the start builds them.
public class JobTests
{
    /// <summary>
    /// xUnit builds a new instance for every test, so the reset and the scene registration run
    /// before each one.
    /// </summary>
    public JobTests()
    {
        Host.Reset();
        Scenes.Register();
    }

    /// <summary>
    /// Looks up a game object by name and returns its component of type T.
    /// </summary>
    private static T Find<T>(string name)
    {
        return Host.Find(name).GetComponent<T>();
    }

    /// <summary>
    /// Calls a method by name on the named object, as an animation event would.
    /// </summary>
    private static void Send(string name, string method)
    {
        Host.Find(name).SendMessage(method);
    }

    /// <summary>
    /// Steps in slices of 0.02 s for at most 2000 frames, which is 40 s, and stops early once the
    /// condition holds. The condition is checked one last time, so a timeout fails the test.
    /// </summary>
    private static void RunUntil(Func<bool> condition)
    {
        for (int frame = 0; frame < 2000 && !condition(); frame++)
        {
            Host.Run(0.02f);
        }
        Assert.True(condition());
    }

    [Fact]
    public void StartMenuLocksItsButtonsAndOpensTheLevelThroughLoading()
    {
        Host.Load("GameStartScene");
        Find<Button>("StartButton").Click();
        Assert.False(Find<Button>("StartButton").interactable);
        Assert.False(Find<Button>("QuitButton").interactable);
        // After 0.48 s the menu is still active. The switch to Loading comes later, and GameScene
        // follows one frame after that.
        Host.Run(0.48f);
        Assert.Equal("GameStartScene", SceneManager.GetActiveScene().name);
        RunUntil(() => SceneManager.GetActiveScene().name == "Loading");
        Host.Run(0.02f);
        Assert.Equal("GameScene", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ReturnUnderTheFinalTextGoesBackToTheMenu()
    {
        Host.Load("FinalCutscene");
        // The final text is switched on by hand, so the button can be clicked without playing the
        // cutscene.
        Host.Find("CanvasTextFinal").SetActive(true);
        Find<Button>("ReturnButton").Click();
        Assert.False(Find<Button>("ReturnButton").interactable);
        Host.Run(0.6f);
        Assert.Equal("GameStartScene", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void LevelIntroZoomsOutBeforeTheTurtleMovesAndRunsOnce()
    {
        Host.Load("GameScene");
        Host.Run(0.02f);
        var camera = Find<CinemachineVirtualCamera>("VirtualCamera");
        // At the first frame the lens is at size 2 and movement is off. Five seconds later it is
        // at 5 and movement is on.
        Assert.Equal(2, camera.m_Lens.OrthographicSize);
        Assert.False(MovementManager.instance.enabled);
        Host.Run(5);
        Assert.Equal(5, camera.m_Lens.OrthographicSize);
        Assert.True(MovementManager.instance.enabled);
        Assert.True(Host.Find("TutorialText").activeSelf);

        // The manager from the first load is kept. After a second load the new camera is already
        // at size 5, which shows the intro does not run again.
        var levelManager = Find<LevelManager>("LevelManager");
        Host.Load("GameScene");
        Host.Run(0.02f);
        // The != check is used because a destroyed Unity object compares equal to null.
        Assert.True(levelManager != null);
        Assert.Equal(5, Find<CinemachineVirtualCamera>("VirtualCamera").m_Lens.OrthographicSize);
    }

    [Fact]
    public void HiddenTutorialIsRemovedTenSecondsLater()
    {
        Host.Load("GameScene");
        // Waits out the five-second intro before the tutorial is hidden.
        Host.Run(5);
        Send("TutorialCanvas", "HideTutorial");
        // The tutorial is still shown at 9.9 s and gone at 10.1 s, which brackets the ten-second
        // delay.
        Host.Run(9.9f);
        Assert.True(Host.Find("TutorialText").activeSelf);
        Host.Run(0.2f);
        Assert.Null(Host.Find("TutorialCanvas"));
    }

    [Fact]
    public void JoystickPushesTheTurtleInBurstsPastTheDeadZone()
    {
        Host.Load("GameScene");
        Host.Run(5);
        // A second MovementManager is added to check that the named turtle is still the one that
        // moves.
        new GameObject("Copy").AddComponent<MovementManager>();
        var turtle = Find<MovementManager>("Turtle");
        var start = turtle.transform.position;
        // An axis of 0.1 stays inside the dead zone: after half a second the turtle has not moved.
        Input.axes["Vertical"] = 0.1f;
        Host.Run(0.5f);
        Assert.Equal(start, turtle.transform.position);

        Input.axes["Vertical"] = -1;
        // After 0.3 s at full down, the turtle has moved and turned down. Its velocity is back to
        // zero, because it moves in bursts.
        Host.Run(0.3f);
        Assert.True(turtle.transform.position.y < start.y);
        Assert.True(turtle.transform.up.y < 0);
        Assert.Equal(Direction.Down, turtle.currentDirection);
        Assert.Equal(Vector2.zero, turtle.GetComponent<Rigidbody2D>().velocity);
    }

    [Fact]
    public void LizardShootsItsTongueAndPullsItBack()
    {
        Host.Load("GameScene");
        // The tip is still hidden at 1.4 s, and its startMoving trigger has been set by 2.1 s.
        Host.Run(1.4f);
        var tip = Host.Find("Tip");
        Assert.False(tip.activeSelf);
        Host.Run(0.7f);
        Assert.Contains("startMoving", tip.GetComponent<Animator>().triggers);
        // These messages copy the chain of animation events that extends the tongue from tip to
        // body.
        Send("Tip", "CallTongueBody3");
        Send("Body3", "CallTongueBody2");
        Send("Body2", "CallTongueBody1");
        Assert.True(Host.Find("Body1").activeSelf && Host.Find("Filler").activeSelf);

        // These messages copy the events that pull the tongue back and shut each piece down in
        // turn.
        Send("Tip", "BeginTipReturn");
        Send("Tip", "CallReturnTongueBody3");
        Send("Tip", "ShutDown");
        Send("Body3", "CallReturnTongueBody2");
        Send("Body2", "CallShutDownBody3");
        Send("Body2", "ShutDown");
        Host.Run(0.02f);
        Assert.Contains("returnBody2", Host.Find("Body2").GetComponent<Animator>().triggers);
        foreach (var piece in new[] { "Filler", "Body1", "Body2", "Body3", "Tip" })
        {
            Assert.False(Host.Find(piece).activeSelf);
        }
    }

    [Fact]
    public void FinalWalkersArriveAndTheBrothersWalkOffScreen()
    {
        Host.Load("FinalCutscene");
        var mother = Find<FinalBrothersMovement>("Mother");
        var hatchling = Find<FinalBrothersMovement>("Hatchling");
        RunUntil(() => mother.AlreadyArrived && hatchling.AlreadyArrived);
        Assert.Contains("Wait", Find<Animator>("MotherSprite").triggers);
        // Brother1Parent is still inactive after the mother and hatchling arrive, and it stays
        // inactive after Brother1 arrives.
        Assert.False(Host.Find("Brother1Parent").activeSelf);

        var brother = Find<FinalBrothersMovement>("Brother1");
        RunUntil(() => brother.AlreadyArrived);
        Assert.False(Host.Find("Brother1Parent").activeSelf);
        // The brother ends at local y -45 or below, off screen.
        Assert.True(brother.transform.localPosition.y <= -45);
    }

    [Fact]
    public void MotherLeavesAndThePlayableTurtleTakesOver()
    {
        // A BGMManager from the menu is still present when the cutscene loads, and it is gone
        // after the first frame.
        Host.Load("GameStartScene");
        Host.Load("FinalCutscene");
        Assert.NotNull(Host.Find("BGMManager"));
        Host.Run(0.02f);
        Assert.Null(Host.Find("BGMManager"));

        var heartBeating = Host.Find("HeartBeating");
        RunUntil(() => heartBeating.activeSelf);
        RunUntil(() => !heartBeating.activeSelf);
        RunUntil(() => Host.Find("TurtlePlayer").activeSelf);
        // The mother's target has been moved to y -7, the point she walks to when she leaves.
        Assert.Equal(-7, Host.Find("MotherTarget").transform.position.y);
        Assert.False(Host.Find("HatchlingParent").activeSelf);
        Assert.Same(Host.Find("TurtlePlayerMovable").transform, Find<CinemachineVirtualCamera>("VirtualCamera").Follow);
        Assert.True(Host.Find("ThoughtsText").activeSelf);
        Host.Run(0.6f);
        Assert.Equal(0, Find<Image>("ScreenFader").color.a);
    }

    [Fact]
    public void DyingSceneEndsOnTheFinalText()
    {
        Host.Load("FinalCutscene");
        Host.Find("TurtlePlayer").SetActive(true);
        // A second FinalCutsceneManager is added, and the message goes to the object named
        // FinalCutsceneManager.
        new GameObject("Copy").AddComponent<FinalCutsceneManager>();
        Send("FinalCutsceneManager", "StartDyingScene");
        Assert.False(MovementManager.instance.enableMovement);
        Host.Run(14);
        // The Food object still exists but is hidden, and it no longer has an Animator.
        Assert.Null(Find<Animator>("Food"));
        Assert.True(Host.Find("Trash").activeSelf);
        Assert.False(Host.Find("Food").activeSelf);
        Assert.Contains("Dying", Find<Animator>("TurtlePlayerMovable").triggers);
        Assert.Equal(Color.black, Find<Image>("ScreenFader").color);
        Assert.True(Host.Find("CanvasTextFinal").activeSelf);
    }

    [Fact]
    public void SoundManagerPlaysPitchZeroAtTheNormalPitch()
    {
        Host.Load("GameScene");
        var source = Find<AudioSource>("SoundManager");
        // A pitch of 0 is played at pitch 1, while other values are used as given.
        SoundManager.instance.PlaySFX(new AudioClip("Hit"), 0);
        Assert.Equal(1, source.pitch);
        SoundManager.instance.PlaySFX(new AudioClip("Hit"), 0.8f);
        Assert.Equal(0.8f, source.pitch);
    }

    [Fact]
    public void FlashShowsItsColourAtOnceAndEndsClear()
    {
        Host.Load("GameScene");
        var image = Find<Image>("ScreenFader");
        ScreenFader.instance.StartCoroutine(ScreenFader.instance.Flash(Color.white, 0.25f));
        // The colour is white before any time has passed. By 0.3 s, past the 0.25 s flash, it is
        // still white but fully transparent.
        Assert.Equal(Color.white, image.color);
        Host.Run(0.3f);
        Assert.Equal(new Color(1, 1, 1, 0), image.color);
    }
}
