using UnityEngine;

/// <summary>
/// On the officer: plays his animations.
/// </summary>
public class PoliceAnimationController : MonoBehaviour
{
    public void DoDailogue(bool on)
    {
        GetComponent<Animator>().Play(on ? "Talk" : "Idle");
    }

    public void DoChallan(bool on)
    {
        GetComponent<Animator>().Play(on ? "Challan" : "Idle");
    }

    public void StopCarOnFoot()
    {
        GetComponent<Animator>().Play("StopSignal");
    }

    public void LetGoDriver()
    {
        GetComponent<Animator>().Play("LetGo");
    }

    public void FirePosition()
    {
        GetComponent<Animator>().Play("Aim");
    }

    public void IdlePoliceMan()
    {
        GetComponent<Animator>().Play("Idle");
    }

    /// <summary>
    /// Acts on LevelHandler's current action: Dialogue talks.
    /// </summary>
    public void Action()
    {
        if (SingeltonBase<LevelHandler>.Instance.GetCurrentActionState() == LevelHandler.ActionTypes.Dialogue)
        {
            DoDailogue(true);
        }
    }

    public void ResetRotation()
    {
        transform.rotation = Quaternion.identity;
    }
}
