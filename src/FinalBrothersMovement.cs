/*
 * Moves a turtle toward TargetToWalk every frame, easing in at a rate that decays and resets. Each
 * reset replays the footstep sound. The turtle also reports its arrival once to
 * FinalCutsceneManager. A non-player turtle counts as arrived when its local y reaches -45. The
 * player-controlled turtle counts as arrived within 0.5 units of the target.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class FinalBrothersMovement : MonoBehaviour
{
    public Transform TargetToWalk;
    public float MinBrotherSpeed;
    public float MaxBrotherSpeed;
    public AudioClip footstepSound;
    Animator TurtleAnim;
    float StartBrotherSpeed;

    [HideInInspector]
    public float BrotherSpeed;
    float RandomPitchFootstep;

    public bool isPlayerControlled;

    [HideInInspector]
    public bool AlreadyArrived;
    void Start()
    {
        RandomPitchFootstep = Random.Range(0.7f,1);
        // The rate doubles as a countdown timer: a speed of 3 slows to 0 over 3 seconds, then
        // restarts with another footstep.
        BrotherSpeed = Random.Range(MinBrotherSpeed, MaxBrotherSpeed);
        StartBrotherSpeed = BrotherSpeed;
         SoundManager.instance.PlaySFX(footstepSound, RandomPitchFootstep);
        TurtleAnim = gameObject.GetComponentInChildren<Animator>();
    }

    void Update()
    {
        LookAtTarget2D();
        // Each frame covers a deltaTime*speed fraction of the remaining gap, so the approach slows
        // near the target.
        transform.position = Vector2.Lerp(transform.position, TargetToWalk.transform.position, Time.deltaTime * BrotherSpeed);
        BrotherSpeed -= Time.deltaTime;
        if(BrotherSpeed <= 0)
        {
            Debug.Log("Start Brother Speed");
            BrotherSpeed = StartBrotherSpeed;
            SoundManager.instance.PlaySFX(footstepSound, RandomPitchFootstep);
        }

        if(!AlreadyArrived)
        {
          if(!isPlayerControlled && transform.localPosition.y <= -45f)
          {
              Debug.Log("Já passou daqui");
              FinalCutsceneManager.instance.NewTurtleArrived(); 
              // Disabling the parent hides this turtle and halts its Update.
              transform.parent.gameObject.SetActive(false);
              AlreadyArrived = true;
          }
          else if(isPlayerControlled && Vector2.Distance(transform.position, TargetToWalk.transform.position) <= 0.5f)
          {
              TurtleAnim.SetTrigger("Wait");
              FinalCutsceneManager.instance.WhenPlayerMotherArrived();
              // AlreadyArrived keeps the cutscene manager from being notified every frame.
              AlreadyArrived = true;
          }
        }
    }

    public void LookAtTarget2D()
    {
         transform.up = TargetToWalk.transform.position - transform.position;
    }

    private void OnDrawGizmos() 
    {
        Gizmos.color = Color.blue;
        Gizmos.DrawSphere(TargetToWalk.transform.position, 0.5f);
    }
}
