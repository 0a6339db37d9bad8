/*
 * Drives one fighter's on-screen side and adapts data-layer fighters for it. FighterView adds a
 * slow-motion helper and hit, kick and move controllers in Awake. ReadParameter then initializes
 * those controllers, the avatar texture, the aura, the local player's clothing and every child
 * BoxController. Round actions fan out to the controllers in the order they were added, and
 * position queries compare this fighter with Opponent. FighterViewArg and NewControlFighterViewArg
 * expose a data fighter's id, phase, checkpoints and health through IFighterViewArg, and they pick
 * its command source from its components.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Linq;

using AnimationSystem;

using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Tutorials;
using com.VelteRel.Games.TribalFight.Avatars;

using Events = com.VelteRel.Games.TribalFight.Events;
using Data = com.VelteRel.Games.TribalFight.Data;

public class FighterView : HasParameter
{
	/// <summary>
	/// Static, so one subscription hears every fighter; OnKomboPointKickNum raises it with 1.
	/// </summary>
	public static event Action<int> KomboPointKickNum;   

	public CharacterType CharacterType;

	public DirectionType Direction;

	public Animator Animator;

	public FighterEffectViewer EffectViewer;

	public FighterView Opponent;

   	/// <summary>
   	/// Start overwrites this with the first DistanceMeter found in the scene, replacing any value
   	/// set in the inspector.
   	/// </summary>
   	public DistanceMeter distanceMeter;

    private SlowMoEx slowMoEx;

    public bool isBlockOn = false;

    private float _speedCorrectValue = 1;

    private Vector3 _nextPos = Vector3.zero;

    /// <summary>
    /// IsBeside treats two fighters as side by side only when this value equals the opponent's.
    /// </summary>
    public int curent_move_point;

    /// <summary>
    /// Created in Awake, so ReadParameter and every fan-out method need Awake to have run first.
    /// Calls reach the controllers in the order hit, kick, move.
    /// </summary>
    private List<FighterActionController> fActionController;

    /// <summary>
    /// Hides the base property; the getter casts, so a base parameter of another type throws
    /// InvalidCastException here.
    /// </summary>
    public new IFighterViewArg Parameter
	{
		get { return (IFighterViewArg)base.Parameter; }
		set { base.Parameter = value; }
	}

	void Awake()
	{
        // The result of Init is what gets stored, so PlaySlowMo uses whatever instance Init
        // returns.
        slowMoEx = gameObject.AddComponent<SlowMoEx>().Init();

        fActionController = new List<FighterActionController>();
        fActionController.Add(gameObject.AddComponent<FighterHitController>());
        fActionController.Add(gameObject.AddComponent<FighterKickController>());
        fActionController.Add(gameObject.AddComponent<FighterMoveController>());
    }

    private void InitBoxFightController()
    {
        // Finds BoxControllers on this object and its active children, and hands each one this
        // view.
        var boxControls = transform.GetComponentsInChildren<BoxController>().ToList();
        foreach(var bc in boxControls)
        {
            bc.Init(this);
        }
    }
	
	void Start ()
	{
		distanceMeter = FindObjectOfType<DistanceMeter> ();
    }

	protected override void ReadParameter()
	{
		// Lets the base class finish its own handling before the controllers read this view.
		base.ReadParameter();

        fActionController.ForEach(s => { s.Init(this); });

        AvatarTemplateManager.I.SetAvatarTexture(gameObject, CharacterType, Parameter.AvatarId);

        var auraController = gameObject.GetComponent<AuraController>();
        // Without an AuraController, neither the aura level nor the battle clothing is applied.
        if (auraController != null)
        {
            if (Parameter.Aura != null)
            {
                auraController.Aura(Parameter.Aura.Level);
            }

            // Clothing is shown only on the fighter whose id matches the signed-in profile.
            if (Parameter.Id == Game.Profile.Data.Id)
            {
                transform.GetComponent<ClothingController>().ShowInBattle(CharacterType);
            }
        }

        InitBoxFightController();
    }

    public void ReadActionEvent(Events.ActionEvent actionEvent)
    {
        // Every controller receives the same event, in list order.
        fActionController.ForEach(s => { s.ReadAction(actionEvent); });
    }

    /// <summary>
    /// A coroutine: run it with StartCoroutine. It waits d seconds, then shakes the camera.
    /// </summary>
    public IEnumerator ShakeIt(float d)
    {
        yield return new WaitForSeconds(d);
        ThinksquirrelSoftware.Utilities.CameraShake.Shake();
    }

    public bool IsBeside()
    {
        // Opponent must be assigned; otherwise this throws NullReferenceException.
        if (curent_move_point == Opponent.curent_move_point)
            return true;

        return false;
    }

    public bool IsEdgeOfWall()
    {
        // True when either fighter, this one or the opponent, is past the wall limit.
        if (IsEdgeOfWallChar() == false && Opponent.IsEdgeOfWallChar() == false)
            return false;

        return true;
    }

    public bool IsEdgeOfWallChar()
    {
        // Strict bounds: x = 10 returns false, and x = 10.5 returns true.
        if (this.transform.position.x < -10f || this.transform.position.x > 10f)
            return true;

        return false;
    }

    public bool IsEdgeOfWallCharEnd()
    {
        // A narrower band than IsEdgeOfWallChar: at x = 9 that method returns false, but this one
        // returns true.
        if (this.transform.position.x < -8f || this.transform.position.x > 8f)
            return true;

        return false;
    }

    #region Actions

    public void StartEndAnimation(bool isWin, Action callbeck, bool scrollFX = false)
    {
        fActionController.ForEach(s => { s.StartEndAnimation(isWin, callbeck, scrollFX); });
    }

    public void StartNextRound(Action callbeck = null)
    {
        fActionController.ForEach(s => { s.StartNextRound(callbeck); });
    }

    public void StartSaluteAnimation(Action callbeck = null)
    {
        fActionController.ForEach(s => { s.StartSaluteAnimation(callbeck); });
    }

    #endregion

    public bool IsKickNow()
    {  
        // Takes the name of the first clip reported for layer 0; index 0 assumes at least one clip
        // is returned.
        var isState = Animator.GetCurrentAnimationClipState(0)[0].clip.name;
        
        // Checked before the attack names, so a clip named "HitKick" counts as not kicking.
        if (isState.Contains("Hit"))
        {
            return false;
        }

        // Case-sensitive substring match; for example, "PunchLeft" returns true.
        if (isState.Contains("Kick") ||
            isState.Contains("Punch") ||
            isState.Contains("Swipe") ||
            isState.Contains("Swipe") ||
            isState.Contains("Strike") ||
            isState.Contains("Combo") ||
            isState.Contains("Trow") ||
            isState.Contains("DoubleBlow") ||
            isState.Contains("Rage50") )
        {
            return true;
        }

        return false;
    }

    void SetSpeedCorrect(float correct)
    {
        _speedCorrectValue = correct;
    }

    public void PlaySlowMo()
    {
        // PlaySlowMo does nothing if the helper was never created.
        if (slowMoEx != null)
            slowMoEx.PlaySlowMoFx();
    }

    public void InsideRollback()
    {
        fActionController.ForEach(s => { s.InsideRollback(); });
    }

    public void OnKomboPointKickNum()
    {
        // Raises the event only when it has subscribers.
        if (KomboPointKickNum != null)
            KomboPointKickNum(1);
    }

    public void MoveToOpponent(Action callbeck)
    {
        fActionController.ForEach(s => { s.MoveToOpponent(callbeck); });
    }
	
}

/* Reads data from fighter and sends it to fighter view to read.
 * Also picks AI or FighterCommand as command of fighter, depends on fighter comps
 * */
public class FighterViewArg : IFighterViewArg
{
	/// <summary>
	/// Each later check overwrites the earlier one, so the order of precedence is Empty, then Ai,
	/// then FighterCommand, then Auto. Ai stays true once an AiFighterCommand is found, so a
	/// fighter with both Ai and Empty commands runs Empty and still has Ai true.
	/// </summary>
	public FighterViewArg(Data.Fighter.IFighter fighter)
	{
		_fighter = fighter;
        Ai = false;

        if (_fighter.HasComponent<Data.Fighter.Command.AutoFighterCommand>())
            _fighterCommand = _fighter.GetComponent<Data.Fighter.Command.AutoFighterCommand>();

        if (_fighter.HasComponent<Data.Fighter.Command.FighterCommand>())
            _fighterCommand = _fighter.GetComponent<Data.Fighter.Command.FighterCommand>();
		
		if (_fighter.HasComponent<Data.Fighter.Command.AiFighterCommand>()) {
			_fighterCommand = _fighter.GetComponent<Data.Fighter.Command.AiFighterCommand>();
            Ai = true;
        }
			
		if (_fighter.HasComponent<Data.Fighter.Command.EmptyFighterCommand>())
			_fighterCommand = _fighter.GetComponent<Data.Fighter.Command.EmptyFighterCommand>();
	}
	
	public string Id { 
		get {
			return _fighter.ID;
		} 
	}
	
	/// <summary>
	/// Read again from the FighterDirection component on every access.
	/// </summary>
	public DirectionType CornerOfRing {
		get {
			return _fighter.GetComponent<Data.Fighter.FighterDirection>().FirstDirection;
		}
	}

	public PhaseType PhaseType {
		get {
			return _fighter.GetComponent<Data.Fighter.FighterPhase>().PhaseType;
		}
	}

	public void ExecuteCommand()
	{
		// Runs only when a command was chosen and the fighter's phase is not None.
		if (_fighterCommand != null && PhaseType != PhaseType.None)
			_fighterCommand.Execute();
	}

	public ActionType Action {
		get { return _fighter.Action; }
	}
	
	public float CurrCP {
		get { return _fighter.GetComponent<Data.Fighter.FighterCheckPoint>().CheckPoint; }
	}
	
	public float PrevCP {
		get { return _fighter.GetComponent<Data.Fighter.FighterCheckPoint>().Previous; }	
	}

    public float Health
    {
        get { return _fighter.Data.Health; }
    }
    public float HealthMax { get { return _fighter.Data.HealthMax; } }

    public bool Ai { get; private set; }

    /// <summary>
    /// Does nothing when no command component was found.
    /// </summary>
    public void UnlockCommandSource()
    {
        if (_fighterCommand != null)
            _fighterCommand.Unlock();
    }

    public int AvatarId { get { return _fighter.Data.Character.AvatarIndex; } }

    /// <summary>
    /// Looked up on every access by indexing the character's aura list with AuraIndex.
    /// </summary>
    public Data.Aura.Aura Aura { get { return _fighter.Data.Character.Auraes[_fighter.Data.Character.AuraIndex]; } }

    private readonly Data.Fighter.IFighter _fighter;
    private readonly Data.Fighter.Command.AbstractFighterCommand _fighterCommand;
}

/* Reads data from fighter and sends it to fighter view to read.
 * Also picks AI or FighterCommand as command of fighter, depends on fighter comps
 * */
public class NewControlFighterViewArg : IFighterViewArg
{
    /// <summary>
    /// Follows the same overwrite order as FighterViewArg, with TutorialAiFighterCommand checked
    /// after AiFighterCommand. Either AI kind sets Ai to true, and EmptyFighterCommand still wins
    /// last.
    /// </summary>
    public NewControlFighterViewArg(Data.Fighter.IFighter fighter)
    {
        _fighter = fighter;
        Ai = false;

        if (_fighter.HasComponent<Data.Fighter.Command.AutoFighterCommand>())
            _fighterCommand = _fighter.GetComponent<Data.Fighter.Command.AutoFighterCommand>();

        if (_fighter.HasComponent<Data.Fighter.NewControl.FighterCommand>())
            _fighterCommand = _fighter.GetComponent<Data.Fighter.NewControl.FighterCommand>();

        if (_fighter.HasComponent<Data.Fighter.NewControl.AiFighterCommand>())
        {
            _fighterCommand = _fighter.GetComponent<Data.Fighter.NewControl.AiFighterCommand>();
            Ai = true;
        }

        if (_fighter.HasComponent<Data.Fighter.NewControl.TutorialAiFighterCommand>())
        {
            _fighterCommand = _fighter.GetComponent<Data.Fighter.NewControl.TutorialAiFighterCommand>();
            Ai = true;
        }

        if (_fighter.HasComponent<Data.Fighter.Command.EmptyFighterCommand>())
            _fighterCommand = _fighter.GetComponent<Data.Fighter.Command.EmptyFighterCommand>();
    }

    public string Id
    {
        get
        {
            return _fighter.ID;
        }
    }

    public DirectionType CornerOfRing
    {
        get
        {
            return _fighter.GetComponent<Data.Fighter.FighterDirection>().FirstDirection;
        }
    }

    public PhaseType PhaseType
    {
        get
        {
            return _fighter.GetComponent<Data.Fighter.FighterPhase>().PhaseType;
        }
    }

    /// <summary>
    /// Empty body: with this arg, the chosen command is unlocked but never executed from here.
    /// </summary>
    public void ExecuteCommand()
    {
    }  

    public ActionType Action
    {
        get { return _fighter.Action; }
    }

    public float CurrCP
    {
        get { return _fighter.GetComponent<Data.Fighter.FighterCheckPoint>().CheckPoint; }
    }

    public float PrevCP
    {
        get { return _fighter.GetComponent<Data.Fighter.FighterCheckPoint>().Previous; }
    }

    public float HealthMax { get { return _fighter.Data.HealthMax; } }

    public float Health
    {
        get
        {
            return _fighter.Data.Health;
        }
    }

    public bool Ai { get; private set; }

    public void UnlockCommandSource()
    {
        if (_fighterCommand != null)
            _fighterCommand.Unlock();
    }

    public int AvatarId { get { return _fighter.Data.Character.AvatarIndex; } }

    public Data.Aura.Aura Aura { get { return _fighter.Data.Character.Auraes[_fighter.Data.Character.AuraIndex]; } }

    private readonly Data.Fighter.IFighter _fighter;
    private readonly Data.Fighter.Command.AbstractFighterCommand _fighterCommand;
}
