/*
 * Drives the player turtle in short bursts. FixedUpdate reads the Vertical and Horizontal axes
 * when enableMovement is set. Each axis past ±0.2 pushes a cardinal force and starts StopMovement.
 * StopMovement plays a footstep, zeroes velocity after 0.2 seconds and imposes a 0.3 second
 * cooldown before the next burst. A single static instance is kept, and the turtle faces along its
 * current velocity.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
public class MovementManager : MonoBehaviour
{
    
    public static MovementManager instance;
        public float TurtleSpeed;
        
        public Animator TurtleAnimator;
        public GameObject TurtlePlayer;
        public float TurtleBurstDistance;
        public AudioClip FootstepTurtle;
    public Vector2 posOffset;

    bool AlreadyArrived;
    void Awake()
    {
        // The first instance wins; any later copy destroys its whole GameObject.
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
            return;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        // Subtracting zero leaves the turtle's starting world position.
        posOffset = (Vector2)transform.position - Vector2.zero;
        Debug.Log("Offset de posição é" + posOffset);
        AlreadyArrived = true;
        // FixedUpdate's LookAt and joystick code depend on these cached references.
        rgbd = GetComponent<Rigidbody2D>();
        trans = transform;
    }

   
    void CheckPositionArrived()
    {
        if(Vector2.Distance(TurtlePlayer.transform.position, transform.position) <= 0.01f)
        {
            AlreadyArrived = true;
        }
    }

    [SerializeField]
    private float moveForce = 20;

    [SerializeField]
    private float maxVelocity = 50;

    public Direction currentDirection;

    bool stopping;

    public bool enableMovement;
    Rigidbody2D rgbd;
    float MoveCooldown;
    Transform trans;
    void FixedUpdate()
    {
        
        if(enableMovement)
        {
            
          UpdateMoveCooldown();
            MoveVirtualJoystick();
            LookAt();
        }
       
    }

    void LookAt()
    {
        if (rgbd.velocity != Vector2.zero)
        {
            // Adding and removing position leaves just the velocity, so up points where the body
            // moves; at rest the last facing stays.
            trans.up = trans.position + (Vector3)rgbd.velocity - trans.position;
        }
    }
    void UpdateMoveCooldown()
    {
        if (MoveCooldown > 0)
        {
            // Read inside FixedUpdate, deltaTime is the fixed timestep.
            MoveCooldown -= Time.deltaTime;
        }
    }
    void MoveVirtualJoystick()
    {
        float joyV = Input.GetAxis("Vertical");
        float joyH = Input.GetAxis("Horizontal");
       // The cooldown is only set once a burst ends, so force keeps adding every physics step
       // during the 0.2 second window while input is held.
       if (AlreadyArrived && MoveCooldown <= 0f)
        {
            // No input leaves the animator at idle speed.
            TurtleAnimator.SetFloat("TurtleSpeed", 0);
            if (joyV > 0.2)
            {
                TurtleAnimator.SetFloat("TurtleSpeed", joyV);
                rgbd.AddForce(Vector2.up * moveForce);
                StartCoroutine(StopMovement());

                currentDirection = Direction.Up;
            }
            else if (joyV < -0.2)
            {
                TurtleAnimator.SetFloat("TurtleSpeed", joyV);
                rgbd.AddForce(Vector2.down * moveForce);
                StartCoroutine(StopMovement());

                currentDirection = Direction.Down;
            }

            // The axes are checked separately, so diagonal input pushes on both axes. The
            // horizontal branch runs last, so its value wins in the animator and currentDirection.
            if (joyH > 0.2)
            {
                rgbd.AddForce(Vector2.right * moveForce);
                StartCoroutine(StopMovement());
                TurtleAnimator.SetFloat("TurtleSpeed", joyH);
                currentDirection = Direction.Right;

            }
            else if (joyH < -0.2)
            {
                rgbd.AddForce(Vector2.left * moveForce);
                StartCoroutine(StopMovement());
                TurtleAnimator.SetFloat("TurtleSpeed", joyH);
                currentDirection = Direction.Left;
            }
        }
        
             
    }

     IEnumerator StopMovement() {
        // The stopping flag lets only one stop coroutine run, so repeat calls from later steps
        // exit at once.
        if (stopping) { yield break; }
        stopping = true;

        SoundManager.instance.PlaySFX(FootstepTurtle, 0);

        yield return new 
        WaitForSeconds(0.2f);
         rgbd.velocity = Vector2.zero;
        MoveCooldown = 0.3f;
        stopping = false;
    }
    public void SpawnPlayer()
    {
        // Spawning reactivates the parent object that holds this turtle.
        transform.parent.gameObject.SetActive(true);
    }

    public void DyingAnimation()
    {
        TurtleAnimator.SetTrigger("Dying");
    }

    void OnDrawGizmos() {
        Gizmos.DrawSphere(transform.position, 0.5f);
    }
}
