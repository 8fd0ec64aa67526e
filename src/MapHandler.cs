using UnityEngine;

/// <summary>
/// A marker on the map that follows its target.
/// </summary>
public class MapHandler : MonoBehaviour
{
    public Transform target;
    public GameObject marker;

    void LateUpdate()
    {
        if (target)
        {
            marker.SetActive(true);
            marker.transform.position = target.position;
        }
    }

    /// <summary>
    /// Clears the target and hides the marker; this component stays active.
    /// </summary>
    public void DisableTarget()
    {
        target = null;
        marker.SetActive(false);
    }
}
