/*
 * Runs the closing sequence of the game from one scene-level singleton. Other scripts report
 * arrivals through the two counter methods, and Update starts the mother's exit coroutine once two
 * mother arrivals are counted. That coroutine plays a heartbeat, spawns the brothers, slows and
 * redirects the mother, then fades and hands the camera to a controllable turtle. A separate dying
 * sequence, started through StartDyingScene, alternates hit sounds, white flashes and food/trash
 * swaps before a long fade and the final text.
 */
using System.Collections;
using Cinemachine;
using UnityEngine;

/// <summary>
/// ///////
/// THIS IS A SINGLETON
/// ///////
/// </summary>

public class FinalCutsceneManager : MonoBehaviour
{
    public static FinalCutsceneManager instance;
    public GameObject HeartBeating;
    public FinalBrothersMovement MotherMovement;
    public AudioClip HitSound;
    public AudioClip HeartBeatingClip;
    public GameObject TurtlePlayerNotControllabe;
    public GameObject TurtlePlayer;
    public GameObject TurtlePlayerMovable;
    public GameObject CanvasTextFinal;
    public CinemachineVirtualCamera mainCamera;
    private int TurtleArrived;
    private int PlayerMotherArrived;
    private bool MotherLeaving;
    private void Awake()
    {
        // The first instance registers itself; any later copy destroys its whole GameObject, so
        // the static reference keeps pointing at the first one.
        if (instance == null) { instance = this; } else { Destroy(gameObject); }        
    }

    private void Start()
    {
        // Removes the background-music object if one exists. FindObjectOfType is called twice,
        // once to test and once to get the object.
        if(FindObjectOfType<BGMManager>() != null)
        {
            Destroy(FindObjectOfType<BGMManager>().gameObject);
        }
        
    }    

    public void NewTurtleArrived()
    {
        TurtleArrived++;
    }

    public void WhenPlayerMotherArrived()
    {
        PlayerMotherArrived++;
    }

    void Update()
    {
        // Needs exactly two mother arrivals. Setting MotherLeaving right after starting the
        // coroutine keeps it from starting again on later frames. If the count passes 2 before a
        // frame sees it, the test never matches.
        if (PlayerMotherArrived == 2 && MotherLeaving==false)
        {
            StartCoroutine(MotherLeavingScene());
            MotherLeaving = true;
        }

        // While leaving, the mother's local y is checked every frame. Once it reaches or passes 0
        // in its parent's space, the whole parent group is switched off.
        if (MotherLeaving == true && MotherMovement.transform.localPosition.y >= 0 )
        {
            MotherMovement.transform.parent.gameObject.SetActive(false);
        }
    }
    public void HeartBeatingOnOff()
    {
        // Toggles rather than sets, so each call flips the current visibility.
        HeartBeating.SetActive(!HeartBeating.activeSelf);
    }


    private IEnumerator MotherLeavingScene()
    {
        yield return new WaitForSeconds(1);
        SoundManager.instance.PlaySFX(HeartBeatingClip, 0);
        // These two toggles show the heartbeat for 3 seconds and hide it again, provided it starts
        // hidden.
        HeartBeating.SetActive(!HeartBeating.activeSelf);
        yield return new WaitForSeconds(3);
        HeartBeating.SetActive(!HeartBeating.activeSelf);
        ActivateSpawnBrothersFinalCutscene.instance.SpawnBrothers();
        yield return new WaitForSeconds(8);
        // Cuts the walking speed to a fifth, e.g. 5 becomes 1. The target then moves 4 units down
        // and AlreadyArrived is cleared, so the mother walks on at that slow pace.
        MotherMovement.BrotherSpeed = MotherMovement.BrotherSpeed * 0.2f;
        MotherMovement.TargetToWalk.transform.position = new Vector2(MotherMovement.TargetToWalk.transform.position.x, MotherMovement.TargetToWalk.transform.position.y-4f);
        MotherMovement.AlreadyArrived = false;
        yield return new WaitForSeconds(3);
        // The fade-out covers the swap from the scripted turtle to the playable one and the camera
        // retarget, and the screen fades back in after the thoughts text is shown.
        yield return ScreenFader.instance.FadeOut(0.5f);
        TurtlePlayerNotControllabe.SetActive(false);
        TurtlePlayer.SetActive(true);
        mainCamera.Follow = TurtlePlayerMovable.transform;
        TurtlesThoughts.instance.ShowText();
        yield return ScreenFader.instance.FadeIn(0.5f);
    }

    public void StartDyingScene()
    {
        StartCoroutine(StartDying());        
    }

    private IEnumerator StartDying()
    {
        // Movement is switched off before any effect plays, so the player cannot act during the
        // sequence.
        MovementManager.instance.enableMovement = false;
        Debug.Log("Is now dying animation");
        // Four rounds follow, each made of a hit sound, white flashes and food/trash swaps. The
        // waits between rounds shrink from 1 and 0.75 seconds to 0.5.
        ChangeFoodForThrash.instance.RemoveAnimators();
        SoundManager.instance.PlaySFX(HitSound, 0);
        yield return ScreenFader.instance.Flash(Color.white, 0.25f);
        yield return new WaitForSeconds(1);
        ChangeFoodForThrash.instance.ChangeFoodToThrash();
        yield return ScreenFader.instance.Flash(Color.white, 0.25f);
        yield return new WaitForSeconds(0.5f);
        ChangeFoodForThrash.instance.ChangeThrashToFood();
        yield return ScreenFader.instance.Flash(Color.white, 0.25f);
        SoundManager.instance.PlaySFX(HitSound, 0);
        yield return new WaitForSeconds(0.75f);
        ChangeFoodForThrash.instance.ChangeFoodToThrash();
        yield return ScreenFader.instance.Flash(Color.white, 0.25f);
        yield return new WaitForSeconds(0.5f);
        ChangeFoodForThrash.instance.ChangeThrashToFood();
        yield return ScreenFader.instance.Flash(Color.white, 0.25f);
        SoundManager.instance.PlaySFX(HitSound, 0);
        yield return new WaitForSeconds(0.5f);
        ChangeFoodForThrash.instance.ChangeFoodToThrash();
        yield return ScreenFader.instance.Flash(Color.white, 0.25f);
        yield return new WaitForSeconds(0.5f);
        ChangeFoodForThrash.instance.ChangeThrashToFood();
        yield return null;
        yield return ScreenFader.instance.Flash(Color.white, 0.25f);
        SoundManager.instance.PlaySFX(HitSound, 0);
        yield return new WaitForSeconds(0.5f);
        // The last swap has no reverse, so the items stay as trash through the death animation and
        // the 4-second fade.
        ChangeFoodForThrash.instance.ChangeFoodToThrash();
        yield return new WaitForSeconds(2);
        MovementManager.instance.DyingAnimation();
        yield return ScreenFader.instance.FadeOut(4);
        // Started only after the fade-out finishes; FinalText then waits another second before
        // showing the final canvas.
        StartCoroutine(FinalText());
    }

    private IEnumerator FinalText()
    {
        yield return new WaitForSeconds(1);
        CanvasTextFinal.SetActive(true);
    }

}
