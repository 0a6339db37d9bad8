/*
 * Supplies AI attack commands through ICommandSource, gated by two independent flags: activation
 * and lock. The Command getter returns the buffered command only while activated and unlocked, and
 * a shared empty command otherwise. ClearBuffer drops the buffered command, after which the getter
 * falls back to the empty command.
 */
using com.VelteRel.Games.TribalFight.Commands;
using com.VelteRel.Games.TribalFight.AI;
using com.VelteRel.Games.TribalFight.AI.Settings;

public class AIAttackCommandSource: ICommandSource	
{
	private AIAttack _ai;
    private CommandOld _command;
	/// <summary>
	/// Created once in the constructor and handed out whenever no real command can be given.
	/// </summary>
	private CommandOld _emptyCommand;
	private bool _isLocked;
    private bool _isActivated;

	
	#region ICommandSource implementation
	public AIAttackCommandSource()
	{
		_emptyCommand = new EmptyCommandOld();
		_isLocked = false;
	}

	public void SetSettings(AiProbabilitySettings probabilitySettings)
	{
	}

    public void Activate()
    {
        _isActivated = true;
    }

    public void Deactivate()
    {
        _isActivated = false;
    }

    public CommandOld Command
    {
        get
        {
            if(_isActivated && !_isLocked)
            {
                // A null buffer is replaced by the empty command, so this getter never returns
                // null.
                _command = _command ?? _emptyCommand;
                return _command;
            }

            return _emptyCommand;
        }
    }
	
	public bool IsLock {
		get {
			return _isLocked;
		}
	}
	
	public void ClearBuffer()
	{
		_command = null;
	}
	
	public void Lock()
	{
		_isLocked = true;
	}
	
	public void Unlock()
	{
		_isLocked = false;
	}
	#endregion
}
