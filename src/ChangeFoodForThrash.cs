/*
 * Toggles between two wired objects, food and trash, and strips food's animators; Awake publishes
 * the latest instance statically.
 */
using UnityEngine;

public class ChangeFoodForThrash : MonoBehaviour
{
    public static ChangeFoodForThrash instance;
    [SerializeField] private GameObject food;
    [SerializeField] private GameObject thrash;

    private void Awake()
    {
        instance = this;
    }

    public void RemoveAnimators()
    {
        // Looks only at active objects under food, food included, so an inactive child keeps its
        // Animator.
        foreach (var animator in food.GetComponentsInChildren<Animator>())
        {
            Destroy(animator);
        }
    }

    public void ChangeFoodToThrash()
    {
        food.SetActive(false);
        thrash.SetActive(true);
    }

    public void ChangeThrashToFood()
    {
        thrash.SetActive(false);
        food.SetActive(true);
    }
}
