/*
 * Serves as the skill-controller argument for a defence step of a fighter's course. UseSkill
 * activates the fighter's FighterDefence and Fail skips that. Both then restart a 20-second linear
 * refill of FillAmount and ask FighterCourse to advance its screenplay. If the fighter is busy,
 * the advance waits until the fighter raises OnFreed. IsAvailable requires a full fill as well as
 * the Enable/Disable flag being set.
 */
using com.VelteRel.Games.TribalFight.Data.Fighter;
using Holoville.HOTween;
using Holoville.HOTween.Core;

public class DefenceSkillControllerArg : ISkillControllerArg, IParameter
{
    private readonly IFighter _fighter;
    private readonly FighterDefence _fighterDefence;
    private readonly FighterCourse _fighterCourse;
    private bool _isEnabled = true;

    public DefenceSkillControllerArg()
    {
        // With no fighter, UseSkill cannot activate defence and Next does nothing, so this
        // instance only runs the fill cooldown.
        _fighterDefence = null;
        FillAmount = 1;
        HOTween.Init();
        IsNeedRepeatIfMissed = IsHasOwenSpeed = false;
    }

    public DefenceSkillControllerArg(IFighter fighter)
    {
        _fighter = fighter;
        _fighterDefence = fighter.GetComponent<FighterDefence>();
        _fighterCourse = fighter.GetComponent<FighterCourse>();
        FillAmount = 1f;
        IsNeedRepeatIfMissed = IsHasOwenSpeed = false;
    }

    public float FillAmount { get; set; }

    public void Open()
    {
    }



    public void Enable()
    {
        _isEnabled = true;
    }

    public void Disable()
    {
        _isEnabled = false;
    }



    public void Fail()
    {
        ReFill();
        Next();
    }

    public void UseSkill()
    {
        if(_fighterDefence != null)
        {
            _fighterDefence.Active();
        }
        ReFill();
        Next();
    }

    /// <summary>
    /// A busy fighter gets a one-shot subscription: OnFeedHandler removes itself before advancing,
    /// so each subscription advances the screenplay once.
    /// </summary>
    public void Next()
    {
        if(_fighter != null)
        {
            if(_fighter.IsBusy)
            {
                _fighter.OnFreed += OnFeedHandler;
            }
            else if(_fighterCourse != null)
            {
                _fighterCourse.ScreenplayNext();
            }
        }
    }

    void OnFeedHandler(IFighter fighter)
    {
        _fighter.OnFreed -= OnFeedHandler;
        if(_fighterCourse != null)
        {
            _fighterCourse.ScreenplayNext();
        }
    }

    private void ReFill()
    {
        FillAmount = 0;
        // FillAmount starts at 0 and this tween brings it back to 1, so IsAvailable
        // stays false until the tween completes.
        HOTween.To(this, 20f, new TweenParms().Prop("FillAmount", 1).Ease(EaseType.Linear));
    }

    /// <summary>
    /// Gets a value indicating whether this instance is available.
    /// </summary>
    /// <value><c>true</c> if this instance is available; otherwise, <c>false</c>.</value>
    public bool IsAvailable
    {
        get
        {
            // Exact equality: 10 seconds into the 20-second linear refill, FillAmount is 0.5, so
            // this returns false even while enabled.
            return FillAmount == 1f && _isEnabled;
        }
    }

    public bool IsNeedRepeatIfMissed { get; private set; }
    public float Speed { get; private set; }
    public bool IsHasOwenSpeed { get; private set; }
}
