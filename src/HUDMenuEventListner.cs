using System.Collections;
using UnityEngine;

/// <summary>
/// The in-game HUD: the tutorial text and the buttons that the level shows and hides.
/// </summary>
public class HUDMenuEventListner : MonoBehaviour
{
    public UILabel tutorialLabel;
    public GameObject goCarButton;
    public GameObject arrestButton;
    public GameObject warningButton;
    public GameObject challanButton;
    public GameObject stopCarButton;
    public GameObject respawnButton;
    public GameObject walkRunToggle;

    /// <summary>
    /// Set while the officer stands at the driver's door of the stopped car.
    /// </summary>
    public bool isInsideRedSpot = false;

    /// <summary>
    /// The car that the stop-car button is shown for.
    /// </summary>
    public TSSimpleCar carToStop;

    public void ShowTutorial(string text, float delay)
    {
        StartCoroutine(ShowTutorialAfter(text, delay));
    }

    IEnumerator ShowTutorialAfter(string text, float delay)
    {
        yield return new WaitForSeconds(delay);
        tutorialLabel.text = text;
    }

    public void EnableGoCarButton(bool show, float delay)
    {
        StartCoroutine(ShowButtonAfter(goCarButton, show, delay));
    }

    public void ArrestButton(bool show, float delay)
    {
        StartCoroutine(ShowButtonAfter(arrestButton, show, delay));
    }

    IEnumerator ShowButtonAfter(GameObject button, bool show, float delay)
    {
        yield return new WaitForSeconds(delay);
        button.SetActive(show);
    }

    public void EnablePoliceOptions(bool warning, bool challan)
    {
        warningButton.SetActive(warning);
        challanButton.SetActive(challan);
    }

    public void DisablePoliceOptions()
    {
        EnablePoliceOptions(false, false);
    }

    public void EnableStopCarButton(bool show, TSSimpleCar car)
    {
        stopCarButton.SetActive(show);
        carToStop = car;
    }

    public void EnableRespawnBtn(bool show)
    {
        respawnButton.SetActive(show);
    }

    public void UpdateWalkRunToggleButton()
    {
        walkRunToggle.SetActive(true);
    }

    public void DisableWalkRunButtons()
    {
        walkRunToggle.SetActive(false);
    }
}
