/*
 * Activates each wired brother object on SpawnBrothers; Awake publishes the latest instance in a
 * static field.
 */
using UnityEngine;

public class ActivateSpawnBrothersFinalCutscene : MonoBehaviour
{
    public static ActivateSpawnBrothersFinalCutscene instance;
    [SerializeField] private GameObject[] brothers;

    private void Awake()
    {
        instance = this;
    }

    public void SpawnBrothers()
    {
        foreach (var brother in brothers)
        {
            brother.SetActive(true);
        }
    }
}
