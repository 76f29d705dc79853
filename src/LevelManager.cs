/*
 * Plays a one-time camera zoom-out at level start. The first instance persists across scene loads
 * and later copies are destroyed, so the intro runs only once. Player movement is held off until
 * the zoom reaches the camera's configured size, and then the tutorial is shown.
 */
using System.Collections;
using Cinemachine;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour
{
    /// <summary>
    /// Orthographic size the intro zoom starts from. The size set on the camera in the inspector is
    /// the end value.
    /// </summary>
    private float startCamZoom = 2f;

    [SerializeField] private CinemachineVirtualCamera camera;

    private string levelname;
    /// <summary>
    /// Amount added to the size each frame, so the zoom speed depends on frame rate. From 2 to a
    /// final size of 5 takes (5 - 2) / 0.016 ≈ 188 frames, about 3 s at 60 fps.
    /// </summary>
    private float speed = 0.016f;
    private bool loaded;

    private static LevelManager instance;

    private void Start()
    {
        Debug.Log(instance == null);
        Debug.Log(loaded);
        if (instance == null)
        {
            instance = this;
            Debug.Log("asdasdasd");
            DontDestroyOnLoad(gameObject);
            levelname = SceneManager.GetActiveScene().name;
            StartCoroutine(_StartCoroutine());
        }
        else
        {
            Destroy(gameObject);
        }

    }

    private IEnumerator _StartCoroutine()
    {
        loaded = true;
        // The configured size must be read before it is overwritten with startCamZoom on the next
        // lines.
        var finalCamZoom = camera.m_Lens.OrthographicSize;
        MovementManager.instance.enabled = false;
        camera.m_Lens.OrthographicSize = startCamZoom;
        yield return new WaitForSeconds(1);
        while (camera.m_Lens.OrthographicSize < finalCamZoom)
        {
            camera.m_Lens.OrthographicSize += speed;
            yield return null;
        }

        // Snaps to the exact target, since the last step usually overshoots it. If the target is 2
        // or less, the loop is skipped and the size goes straight to it.
        camera.m_Lens.OrthographicSize = finalCamZoom;
        MovementManager.instance.enabled = true;
        TutorialCanvas.instance.ShowTutorial();
    }

    private void Update()
    {
        
    }
}
