/*
 * One segment of the lizard's tongue, identified by its tonguePart. Motion comes from Animator
 * triggers, and the private relay methods forward to the parent LizardController, which activates
 * or returns the next segment. Extension runs Tip, then Body3, Body2 and Body1, and the return
 * path runs back through Body3 and Body2. A segment switches itself off in ShutDown.
 */
using UnityEngine;

public class LizardTongue : MonoBehaviour
{
    #region Variables

    private enum TonguePart
    {
        Tip,    //0
        Body3,  //1
        Body2,  //2
        Body1   //3
    }

    [SerializeField] private TonguePart tonguePart;
    [SerializeField] private float tongueSpeed;

    private enum TongueState
    {
        GoingForward,
        GoingBackward
    }

    private LizardController lizardController;
    private Animator animator;

    private Vector2 initialPosition;
    private Vector2 finalPosition;
    private Vector2 tongueRotation;

    private TongueState tongueState;

    private float displacementCompleted;
    private bool IsWaitingToBack;

    #endregion


    #region UnityMethods

    private void Awake()
    {
        // The controller and Animator are cached once. The controller activates a segment before
        // calling StartMoving on it, so Awake has run and animator is set by then.
        GetAccessToComponents();
    }

    #endregion


    #region Class-specificMethods

    private void GetAccessToComponents()
    {
        // GetComponentInParent checks this object first and then its ancestors, so the segments
        // must sit under the LizardController object.
        lizardController = GetComponentInParent<LizardController>();
        animator = GetComponent<Animator>();
    }

    public void StartMoving()
    {
        // Body1 has no movement animation; it is only shown and hidden by the controller.
        if (tonguePart == TonguePart.Tip || tonguePart == TonguePart.Body3 || tonguePart == TonguePart.Body2)
        {
            animator.SetTrigger("startMoving");
        }
    }

    private void CallTongueBody3()
    {
        lizardController.StartTongueBody3();
    }

    private void CallTongueBody2()
    {
        lizardController.StartTongueBody2();
    }

    private void CallTongueBody1()
    {
        lizardController.StartTongueBody1();
    }

    private void BeginTipReturn()
    {
        animator.SetTrigger("returnTip");
    }

    private void CallReturnTongueBody3()
    {
        lizardController.ReturnTongueBody3();
    }
    public void ReturnTongueBody3()
    {
        animator.SetTrigger("returnBody3");
    }

    private void CallReturnTongueBody2()
    {
        lizardController.ReturnTongueBody2();
    }

    public void ReturnTongueBody2()
    {
        animator.SetTrigger("returnBody2");
    }

    private void CallShutDownBody3()
    {
        lizardController.ShutDownTongueBody3();
    }


    private void ShutDown()
    {

        // Hiding Body2 also hides pieces 0 and 1 through the controller. Every other segment hides
        // only itself.
        if (tonguePart == TonguePart.Body2)
        {
            lizardController.ShutDownTongueBody1AndFiller();
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    private void Test()
    {
        if (tonguePart == TonguePart.Body3)
        {
            Debug.Log(transform.position);
        }
    }
    #endregion
}
