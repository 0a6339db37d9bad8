/*
 * Runs the pre-fight countdown on the widget named "FIGHT!": it hides the waiting hourglass, then
 * uses a chain of tweens as timers to start the round, hide the nicknames and finally finish the
 * step.
 */
using com.VelteRel.BattleServer.Model.Data;
using com.VelteRel.BattleServer.Model.LifeCicle.Steps;
using Holoville.HOTween;
using UnityEngine;
using Assets.Scripts.Tukashi;

public class PrefightingStep : GameStep
{
    private const string START_VALUE = "3";

    public FightWidget FightWidget;
    /// <summary>
    /// Public and named value because each tween animates this field by name; renaming it breaks
    /// that lookup.
    /// </summary>
    public string value;

    public PrefightingStep(IGameData gameData) : base(gameData)
    {
        GameObject fightButtonGameObject = GameObject.Find("FIGHT!");

        if (fightButtonGameObject)
        {
            FightWidget = fightButtonGameObject.GetComponent<FightWidget>();
        }
    }

    public override void Start(SendEvent sendEvent)
    {
        // Without a widget, Start returns without calling OnFinished.
        if (FightWidget)
        {
            FightWidget.HourglassWaitingWidget.Stop();
            FightWidget.HourglassWaitingWidget.gameObject.SetActive(false);

            if (FightWidget != null)
            {
                Sequence sequence = new Sequence(new SequenceParms());
                // Tweens run back to back: the round starts at 1 s, nicknames hide at 1 + 2 + 5.3
                // = 8.3 s, and the step finishes at 8.8 s.
                sequence.Append(HOTween.To(this, 1f, new TweenParms()
                    .Prop("value", START_VALUE)
                    .OnComplete(() =>
                    {
                        RoundsManager.I.StartRound();
                    })));

                sequence.Append(HOTween.To(this, 2f, new TweenParms()
                    .Prop("value", START_VALUE)
                    .OnComplete(() =>
                    {
                    })));

                sequence.Append(HOTween.To(this, 5.3f, new TweenParms()
                    .Prop("value", START_VALUE)
                    .OnComplete(() =>
                    {
                        FightWidget.NicknameGroup.SetActive(false);
                    })));

                sequence.Append(HOTween.To(this, 0.5f, new TweenParms()
                .Prop("value", "1")
                .OnComplete(() =>
                {
                    OnFinished();
                })));

    

            sequence.Play();
            }
        }
    }

    public override void Update(float value = 0)
    {
    }

    public override string StepId { get { return "PrefightingStep"; } }
}
