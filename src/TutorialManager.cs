public class TutorialManager : SingeltonBase<TutorialManager>
{
    public enum TutorialStates
    {
        INTRO
    }

    public TutorialStates currentState;

    public void ChangeState(TutorialStates state)
    {
        currentState = state;
    }
}
