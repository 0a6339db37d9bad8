/*
 * Keeps one command source per CommandSourceType, built on first request and kept until the
 * manager is destroyed. GetSource builds a missing source through the factory switch and activates
 * it. The bulk methods apply lock, unlock, activate, deactivate or clear-buffer to every cached
 * source. On destroy all sources are deactivated and the TouchController delegates are cleared.
 */
using System.Collections;
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Commands;
using UnityEngine;

public class CommandSourceManager : MonoBehaviour
{
    /// <summary>
    /// Holds only the types already requested through GetSource; the bulk methods reach no others.
    /// </summary>
    private Dictionary<CommandSourceType, ICommandSource> _commandSources;

    public CommandOld ExternalCommand;



    public static CommandSourceManager I { get; private set; }



    void Awake()
    {

        I = this;
        
        _commandSources = new Dictionary<CommandSourceType, ICommandSource>();
    }



	void Start ()
	{

	}
	
	void OnDestroy ()
	{
		foreach (var commandSource in _commandSources)
		{	
			commandSource.Value.Deactivate();
		}



        TouchController.I.ClearDelegates();
	}

	public ICommandSource GetSource(CommandSourceType commandSourceType)
	{
		// Activate runs only when the source is created; later calls return the cached source as
		// it is, so a source deactivated by DeactiveAll stays inactive.
		if (!_commandSources.ContainsKey(commandSourceType))
		{
			_commandSources.Add(commandSourceType, CreateCommandSource(commandSourceType));
		    
            _commandSources[commandSourceType].Activate();
		}

		return _commandSources[commandSourceType];
	}

    public void LockAll()
    {
        foreach (var commandSource in _commandSources)
        {
            commandSource.Value.Lock();
        }
    }   

    public void ActiveAll()
    {
        foreach (var commandSource in _commandSources)
        {
            commandSource.Value.Activate();
        }
    }   

    public void DeactiveAll()
    {
        foreach (var commandSource in _commandSources)
        {
            commandSource.Value.Deactivate();
        }
    }
    
    public void UnlockAll(float waitTime = 0)
    {
        foreach (var commandSource in _commandSources)
        {
            commandSource.Value.Unlock();
        }
    }

	
	/// <summary>
	/// Waits waitTime seconds, then unlocks every cached source.
	/// </summary>
	IEnumerator UnlockAllAfter(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);

		foreach (var source in _commandSources)
		{
			source.Value.Unlock();
		}
	}


    public void ClearBufferAll()
	{
		foreach (var commandSource in _commandSources)
		{
			commandSource.Value.ClearBuffer();
		}
	}

    // factory

    ICommandSource CreateCommandSource(CommandSourceType commandSourceType)
    {
        ICommandSource commandSource;

        switch (commandSourceType)
        {
            // AIDefence maps to AIDefenceCommandSource, not to DefenceCommandSource.
            case CommandSourceType.AIDefence:
                commandSource = new AIDefenceCommandSource();
                break;
            
            case CommandSourceType.AIAttack:
                commandSource = new AIAttackCommandSource();
                break;
            
            case CommandSourceType.Empty:
                commandSource = new EmptyCommandSource();
                break;
            
            case CommandSourceType.Touch:
                commandSource = new TouchCommandSource();
                break;

            // Any type not listed falls back to a touch source.
            default:
                commandSource = new TouchCommandSource();
                break;
        }

       

        return commandSource;
    }
}
