using System.Collections;
using UnityEngine;

/// <summary>
/// On the patrol car: its Rigidbody, the way in and out of it, and the end-of-level panels.
/// </summary>
public class WheelControllerGenericNew : MonoBehaviour
{
    public static WheelControllerGenericNew instance;
    public EnterExitHandler enterExitHandler;
    public GameObject levelCompletePanel;
    public GameObject levelFailedPanel;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Freezes the car while the officer is on foot and frees it when he drives.
    /// </summary>
    public void RigidBodyPause(bool pause)
    {
        GetComponent<Rigidbody>().isKinematic = pause;
    }

    public void levelCompleted(float delay)
    {
        StartCoroutine(ShowPanelAfter(levelCompletePanel, delay));
    }

    public void levelFailed(float delay)
    {
        StartCoroutine(ShowPanelAfter(levelFailedPanel, delay));
    }

    IEnumerator ShowPanelAfter(GameObject panel, float delay)
    {
        yield return new WaitForSeconds(delay);
        panel.SetActive(true);
    }
}
