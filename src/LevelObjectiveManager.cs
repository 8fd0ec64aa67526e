using UnityEngine;

public class LevelObjectiveManager : MonoBehaviour
{
    public UILabel objectivesLabel;

    /// <summary>
    /// Adds the line below the objectives already shown.
    /// </summary>
    public void AddNewObjective(string objective)
    {
        objectivesLabel.text = string.IsNullOrEmpty(objectivesLabel.text) ? objective : objectivesLabel.text + "\n" + objective;
    }
}
