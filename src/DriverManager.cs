using UnityEngine;

/// <summary>
/// The driver of the stopped car: his animations, his escape and his own marker on the map.
/// </summary>
public class DriverManager : MonoBehaviour
{
    public MapHandler mapMarker;

    public void doTalking()
    {
        GetComponent<Animator>().Play("Talk");
    }

    public void RecieveTicket()
    {
        GetComponent<Animator>().Play("ReceiveTicket");
    }

    public void HandsUp()
    {
        GetComponent<Animator>().Play("HandsUp");
    }

    /// <summary>
    /// The driver is released and leaves the scene.
    /// </summary>
    public void LetGoDriver()
    {
        HideDriver();
    }

    /// <summary>
    /// Acts on LevelHandler's current action: Run runs away, Dialogue talks.
    /// </summary>
    public void Action()
    {
        switch (SingeltonBase<LevelHandler>.Instance.GetCurrentActionState())
        {
            case LevelHandler.ActionTypes.Run:
                GetComponent<Animator>().Play("Run");
                break;
            case LevelHandler.ActionTypes.Dialogue:
                doTalking();
                break;
        }
    }

    public void HideDriver()
    {
        gameObject.SetActive(false);
    }

    public void ShowOnMap()
    {
        mapMarker.gameObject.SetActive(true);
        mapMarker.target = transform;
    }
}
