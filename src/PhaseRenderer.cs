using System;
using com.VelteRel.Games.TribalFight;

/// <summary>
/// Singleton banner naming the phase that starts; it hides itself after the given time and then
/// calls back.
/// </summary>
public class PhaseRenderer : TimedLabel
{
    public static PhaseRenderer I { get; private set; }

    private void Awake()
    {
        // The last instance to wake becomes I.
        I = this;
    }

    public void Show(PhaseType phase, float duration, Action onComplete)
    {
        Show(phase.ToString(), duration, onComplete);
    }
}
