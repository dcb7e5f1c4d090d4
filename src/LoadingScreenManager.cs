/*
 * Keeps one instance across scene loads: the first to wake becomes loadingManager, survives loads
 * and disables footsteps, and later copies destroy themselves.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingScreenManager : MonoBehaviour
{
    public static LoadingScreenManager loadingManager;
    public FootStepsSFX footsteps;

    void Awake()
    {
        if (loadingManager == null)
        {
            DontDestroyOnLoad(gameObject);
            loadingManager = this;
            footsteps.footSteps.enabled = false;
        }

        else if (loadingManager != this)
        {
            Destroy(gameObject);
        }
    }
}
