/*
 * Registers one builder per scene name for Host.Load, which runs it with building set, so no Awake
 * fires until every object is made and every private field is wired through Host.Set. Objects made
 * inactive keep their scripts asleep until something activates them later, which then wakes the
 * scripts under them. The console's commands find objects by the names given here.
 */
using System.Collections.Generic;
using Cinemachine;
using UnityEngine;
using UnityEngine.UI;

// Builds each scene in code, as Unity loads a scene file: the objects, the game's components and
// their serialized fields. Art and sound are blank placeholders.
public static class Scenes
{
    public static void Register()
    {
        Host.scenes["GameStartScene"] = GameStartScene;
        Host.scenes["Loading"] = () => Make("Loading").AddComponent<Loading>();
        Host.scenes["GameScene"] = GameScene;
        Host.scenes["FinalCutscene"] = FinalCutscene;
    }

    private static void GameStartScene()
    {
        var manager = Make("GameStartManager").AddComponent<GameStartManager>();
        var start = Make("StartButton").AddComponent<Button>();
        // The listener is the manager's method itself, so a click on StartButton calls
        // OnClickStart directly.
        start.onClick = manager.OnClickStart;
        // The start button comes first in menuButtons and the quit button second.
        Host.Set(manager, "menuButtons", new[] { start, Make("QuitButton").AddComponent<Button>() });
        Make("BGMManager").AddComponent<BGMManager>();
        FaderAndSound();
    }

    private static void GameScene()
    {
        var camera = Make("VirtualCamera").AddComponent<CinemachineVirtualCamera>();
        camera.m_Lens.OrthographicSize = 5;
        Host.Set(Make("LevelManager").AddComponent<LevelManager>(), "camera", camera);
        Turtle("Turtle", Make("TurtleParent"));
        var tutorial = Make("TutorialCanvas").AddComponent<TutorialCanvas>();
        // The canvas field gets the active child TutorialText, not the canvas object itself.
        Host.Set(tutorial, "canvas", Make("TutorialText", tutorial.gameObject));
        var lizard = Make("Lizard");
        // Filler leads the list, so the pieces stand Filler, Body1, Body2, Body3, Tip, all
        // inactive under Lizard.
        var pieces = new List<GameObject> { Make("Filler", lizard, false) };
        string[] parts = { "Body1", "Body2", "Body3", "Tip" };
        for (int i = 0; i < parts.Length; i++)
        {
            var piece = Make(parts[i], lizard, false);
            piece.AddComponent<Animator>();
            // TonguePart counts from the tip: Tip 0, Body3 1, Body2 2, Body1 3.
            Host.Set(piece.AddComponent<LizardTongue>(), "tonguePart", 3 - i);
            pieces.Add(piece);
        }
        Host.Set(lizard.AddComponent<LizardController>(), "tonguePieces", pieces);
        FaderAndSound();
    }

    private static void FinalCutscene()
    {
        var manager = Make("FinalCutsceneManager").AddComponent<FinalCutsceneManager>();
        manager.HeartBeating = Make("HeartBeating", null, false);
        manager.HitSound = new AudioClip("Hit");
        manager.HeartBeatingClip = new AudioClip("HeartBeat");
        // Both walk down from local y -1, so the mother's local y stays below the 0 at which the
        // manager hides her.
        manager.MotherMovement = Walker("Mother", -1, -3, true);
        // Walker returns the child walker, so the manager gets its parent, which starts active
        // here.
        manager.TurtlePlayerNotControllabe = Walker("Hatchling", 1, -3, true).transform.parent.gameObject;
        var brothers = new[] { Walker("Brother1", -2, -60, false), Walker("Brother2", 2, -60, false) };
        // The field receives the inactive parents, not the walkers, so activating a parent wakes
        // its walker's script.
        Host.Set(Make("Brothers").AddComponent<ActivateSpawnBrothersFinalCutscene>(), "brothers", System.Array.ConvertAll(brothers, b => b.transform.parent.gameObject));
        manager.TurtlePlayer = Make("TurtlePlayer", null, false);
        // The movable turtle sits under the inactive TurtlePlayer, so its script stays asleep
        // until TurtlePlayer is activated.
        manager.TurtlePlayerMovable = Turtle("TurtlePlayerMovable", manager.TurtlePlayer).gameObject;
        var thoughts = Make("TurtlesThoughts").AddComponent<TurtlesThoughts>();
        Host.Set(thoughts, "text", Make("ThoughtsText", thoughts.gameObject, false));
        var foodForThrash = Make("FoodAndTrash").AddComponent<ChangeFoodForThrash>();
        // Food starts active with an Animator for RemoveAnimators to find; Trash starts inactive
        // beside it.
        var food = Make("Food", foodForThrash.gameObject);
        food.AddComponent<Animator>();
        Host.Set(foodForThrash, "food", food);
        Host.Set(foodForThrash, "thrash", Make("Trash", foodForThrash.gameObject, false));
        manager.CanvasTextFinal = Make("CanvasTextFinal", null, false);
        var end = manager.CanvasTextFinal.AddComponent<GameEndManager>();
        // While the canvas is inactive, Click on this button does nothing, since Button.Click
        // needs the object active in the hierarchy.
        var returnButton = Make("ReturnButton", manager.CanvasTextFinal).AddComponent<Button>();
        returnButton.onClick = end.OnClickReturn;
        Host.Set(end, "returnButton", returnButton);
        manager.mainCamera = Make("VirtualCamera").AddComponent<CinemachineVirtualCamera>();
        FaderAndSound();
    }

    /// <summary>
    /// Sets the parent before the activity; while a scene builds, activating here wakes nothing.
    /// </summary>
    private static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var gameObject = new GameObject(name);
        if (parent != null)
        {
            gameObject.transform.parent = parent.transform;
        }
        gameObject.SetActive(active);
        return gameObject;
    }

    /// <summary>
    /// Every scene but Loading gets a fresh fader and sound manager, each on its own root object.
    /// </summary>
    private static void FaderAndSound()
    {
        var fader = Make("ScreenFader");
        fader.AddComponent<Image>();
        fader.AddComponent<ScreenFader>();
        var sound = Make("SoundManager");
        sound.AddComponent<AudioSource>();
        sound.AddComponent<SoundManager>();
    }

    /// <summary>
    /// The player turtle, with movement enabled, its own Animator, a footstep clip and a
    /// Rigidbody2D; returns the script, not the object.
    /// </summary>
    private static MovementManager Turtle(string name, GameObject parent)
    {
        var turtle = Make(name, parent).AddComponent<MovementManager>();
        turtle.enableMovement = true;
        turtle.TurtleAnimator = turtle.gameObject.AddComponent<Animator>();
        turtle.FootstepTurtle = new AudioClip("Footstep");
        turtle.gameObject.AddComponent<Rigidbody2D>();
        return turtle;
    }

    // The walkers of the final cutscene: the player-controlled ones are shown at once, the brothers
    // wait in inactive parents until they are spawned.
    private static FinalBrothersMovement Walker(string name, float x, float targetY, bool playerControlled)
    {
        // The parent is active only for player-controlled walkers; for Brother1 this makes
        // Brother1Parent, Brother1Target and Brother1Sprite.
        var walker = Make(name, Make(name + "Parent", null, playerControlled)).AddComponent<FinalBrothersMovement>();
        walker.transform.localPosition = new Vector2(x, -1);
        // The target is a root object, so it stays put while the walker moves; Mother starts at
        // (-1, -1) and heads for (-1, -3).
        walker.TargetToWalk = Make(name + "Target").transform;
        walker.TargetToWalk.position = new Vector2(x, targetY);
        walker.MinBrotherSpeed = 1;
        walker.MaxBrotherSpeed = 2;
        walker.footstepSound = new AudioClip("Footstep");
        walker.isPlayerControlled = playerControlled;
        Make(name + "Sprite", walker.gameObject).AddComponent<Animator>();
        return walker;
    }
}
