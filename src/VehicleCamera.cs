using UnityEngine;

/// <summary>
/// On the main camera: follows its target at the offset for the car or for the officer on foot.
/// </summary>
public class VehicleCamera : MonoBehaviour
{
    public Transform target;
    public Vector3 carOffset = new Vector3(0f, 3f, -7f);
    public Vector3 policeManOffset = new Vector3(0f, 2f, -3f);

    public bool followsPoliceMan { get; private set; }

    public void EnablePoliceMan()
    {
        followsPoliceMan = true;
    }

    public void EnablePoliceCar()
    {
        followsPoliceMan = false;
    }

    void LateUpdate()
    {
        if (target)
        {
            transform.position = target.position + target.rotation * (followsPoliceMan ? policeManOffset : carOffset);
        }
    }
}
