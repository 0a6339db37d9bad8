using com.VelteRel.Games.TribalFight.Tutorials;
using UnityEngine;

/// <summary>
/// Ties a screen's tutorial objects to one tutorial, given by id in the inspector.
/// </summary>
public class TutorialController : MonoBehaviour
{
    public string TutorialId;

    public Tutorial Tutorial
    {
        get { return TutorialsManager.I.GeTutorialById(TutorialId); }
    }

    /// <summary>
    /// Makes the tutorial the current one, then starts it, or goes on with it when it has started.
    /// </summary>
    public void StartTutorial()
    {
        TutorialsManager.I.SetCurrentlyTutorial(Tutorial);
        if (!TutorialsManager.I.CurrentlyTutorial.IsStarted)
            TutorialsManager.I.CurrentlyTutorial.Start();
        else
            TutorialsManager.I.CurrentlyTutorial.Next();
    }

    /// <summary>
    /// Takes the tutorial mode on while tutorials are available and the current one is not done.
    /// </summary>
    public static void Read()
    {
        TutorialsManager.I.IsActivated = TutorialsManager.I.IsAvaliable && !TutorialsManager.I.CurrentlyTutorial.IsDone;
    }
}
