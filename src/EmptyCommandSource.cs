/*
 * Command source that always returns the same EmptyCommandOld instance. Activation, settings and
 * buffer calls do nothing. Lock and Unlock only change IsLock, which the Command getter ignores.
 */
using com.VelteRel.Games.TribalFight.AI.Settings;
using com.VelteRel.Games.TribalFight.Commands;

public class EmptyCommandSource : ICommandSource
{
    
    private CommandOld _emptyCommand;

    private bool _isLocked;
    
    
    public EmptyCommandSource()
    {
        _emptyCommand = new EmptyCommandOld();
    }

    public void SetSettings(AiProbabilitySettings probabilitySettings)
    {

    }

    // ICommandSource implementation

    public void Activate()
    {

    }

    public void Deactivate()
    {

    }

    public CommandOld Command
    {
        get
        {
            return _emptyCommand;
        }
    }

	public void ClearBuffer()
	{
	}

	public void Lock()
    {
        _isLocked = true;
    }

    public void Unlock()
    {
        _isLocked = false;
    }

    public bool IsLock
    {
        get { return _isLocked; }
    }
}
