/*
 * Adapter that holds one AI command's probability as an integer step count Curr between Min and
 * Max, where each step is worth 0.05. Increase and Decrease spend or refund one point of the
 * shared boost argument's FreePoints. Each then writes the new probability back to the assigned
 * AiProbabilitySettings, so ProbabilitySettings must be set before either is called.
 */
using UnityEngine;

using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.AI.Settings;

public class SettingProbabilityActionWidgetArg : ISettingProbabilityActionWidgetArg, IParameter {

	#region Private Fields 

	private readonly IWindowBoostArg 							_boostArg;
	private AiProbabilitySettings 								_probabilitySettings;
	private bool                                                _isLocked;
	
	#endregion 

	#region Constructor 

	public SettingProbabilityActionWidgetArg(IWindowBoostArg boostArg, CommandType commandType, int min, int max)
	{
	    _boostArg = boostArg;	    	    
		Command = commandType;
		Min = min;
		Max = max;
	    _isLocked = false;
	}

    #endregion
    
    #region ISettingProbabilityActionWidgetArg 
    public string UserName {
		get {
			return null;
		}		
	}

	/// <summary>
	/// Needs a free point as well as room below Max; Curr 4 becomes 5, and the command's
	/// probability is set to 0.25.
	/// </summary>
	public void Increase()
    {
	    if (((Curr + 1) <= Max) && (_boostArg.FreePoints != 0)) {
	        ++Curr;
	        --_boostArg.FreePoints;
	        _probabilitySettings.SetProbability(Command, Curr * 0.05f);
	    }
	}

	/// <summary>
	/// Stepping down hands a point back to the pool, so only the Min bound is checked here.
	/// </summary>
	public void Decrease()
    {
        if (((Curr - 1) >= Min)) {
            --Curr;
            ++_boostArg.FreePoints;
            _probabilitySettings.SetProbability(Command, Curr * 0.05f);
        }
    }

    public int Min { get; private set; }

	public int Max { get; private set; }

	public int Curr { get; private set; }

	public CommandType Command { get; private set; }

	public void Select() 
	{						
	}
		
	public void Unselect()
	{		
	}

    /// <summary>
    /// Selected means unlocked and bound to a real command; Select and Unselect leave it unchanged.
    /// </summary>
    public bool IsSelected { get { return 
        (_isLocked == false) && (Command != CommandType.None); } }

    public void Lock()
    {
        _isLocked = true;
    }

    public void Unlock()
    {
        _isLocked = false;
    }

	public AiProbabilitySettings ProbabilitySettings {
		get {
			return _probabilitySettings;
		}
		// Curr is resynced only when a different settings object is assigned, and the cast
		// truncates: 0.37 gives 7.4, so Curr becomes 7.
		set {
			if (_probabilitySettings != value)
			{
				_probabilitySettings = value;
				Curr = (int)(_probabilitySettings.GetProbability(Command) / 0.05f);
			}
		}
	}
    #endregion
}
