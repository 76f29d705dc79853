/*
 * Fires a lizard's tongue at random intervals. tonguePieces needs at least five entries: 0 and 4
 * start together, and 1 to 3 follow through the public methods that LizardTongue calls on this
 * controller. The timer adds frame time and arms doAttack once it passes a random cooldown.
 * doAttack is cleared only when the Body3 piece begins its return.
 */
using System.Collections.Generic;
using UnityEngine;

public class LizardController : MonoBehaviour
{
    #region Variables

    [SerializeField] private List<GameObject> tonguePieces;
    [SerializeField] private float minimumAttackCooldown = 1.5f;
    [SerializeField] private float maximumAttackCooldown = 2.0f;
    [SerializeField] private bool doAttack;
    [SerializeField] private AudioClip TongueSound;

    private float attackCooldown;
    private float cooldownTimer;

    #endregion


    #region UnityMethods

    private void Start()
    {
        GenerateAttackCooldown();
    }

    private void Update()
    {
        ControlAttackCooldown();
        StartTongueTip();
    }

    #endregion


    #region Class-specificMethods

    private void ControlAttackCooldown()
    {
        // The timer runs even while an attack is in progress. With a cooldown of 1.7, a frame that
        // takes the timer to 1.72 arms the attack, resets the timer to 0 and draws a new cooldown.
        cooldownTimer += Time.deltaTime;

        if (cooldownTimer > attackCooldown)
        {
            doAttack = true;
            cooldownTimer = 0;
            GenerateAttackCooldown();
        }
    }

    private void GenerateAttackCooldown()
    {
        // The float overload, so any value between the minimum and maximum can be drawn.
        attackCooldown = Random.Range(minimumAttackCooldown, maximumAttackCooldown);
    }

    private void StartTongueTip()
    {
        // This runs every frame while doAttack is true, so the tip is re-activated and its trigger
        // set again each frame until ReturnTongueBody3 clears the flag.
        if (doAttack)
        {
            tonguePieces[4].SetActive(true);
            tonguePieces[4].GetComponent<LizardTongue>().StartMoving();
            tonguePieces[0].SetActive(true);
        }
    }
    public void StartTongueBody3()
    {
        tonguePieces[3].SetActive(true);
        tonguePieces[3].GetComponent<LizardTongue>().StartMoving();
    }

    public void StartTongueBody2()
    {
        tonguePieces[2].SetActive(true);
        tonguePieces[2].GetComponent<LizardTongue>().StartMoving();
    }

    public void StartTongueBody1()
    {
        // Index 1 is only shown; LizardTongue.StartMoving does nothing for the Body1 part.
        tonguePieces[1].SetActive(true);
    }

    public void ReturnTongueBody3()
    {
        tonguePieces[3].GetComponent<LizardTongue>().ReturnTongueBody3();
        // Clearing the flag here ends the repeated tip starts, so the next attack waits for the
        // cooldown again.
        doAttack = false;
    }

    public void ReturnTongueBody2()
    {
        tonguePieces[2].GetComponent<LizardTongue>().ReturnTongueBody2();
    }

    public void ShutDownTongueBody3()
    {
        tonguePieces[3].SetActive(false);
    }

    public void ShutDownTongueBody1AndFiller()
    {
        tonguePieces[0].SetActive(false);
        tonguePieces[1].SetActive(false);
    }

    #endregion

}
