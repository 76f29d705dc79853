/*
 * Activates the wired thought text on ShowText; Awake publishes the latest instance statically.
 */
using UnityEngine;

public class TurtlesThoughts : MonoBehaviour
{
    public static TurtlesThoughts instance;
    [SerializeField] private GameObject text;

    private void Awake()
    {
        instance = this;
    }

    public void ShowText()
    {
        text.SetActive(true);
    }
}
