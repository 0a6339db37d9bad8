/*
 * Buffers the latest command from TouchController and forwards each non-null command to OnCommand
 * listeners. Activate and Deactivate switch the controller on or off and add or remove the touch
 * handler once each. A lock stops buffering but not forwarding.
 */
using System;
using com.VelteRel.Games.TribalFight.AI.Settings;
using com.VelteRel.Games.TribalFight.Commands;
using UnityEngine;

public class TouchCommandSource : ICommandSource, ICommandSourceHasEvents
{
    public Camera GameCamera;
    
    private CommandOld _command;
    private CommandOld _emptyCommand;
    private bool _isSwipe2Fingers;
    private bool _isLocked;
    private bool _isActivated;

    private Action<CommandOld> _onCommand;


    public TouchCommandSource ()
    {

        _emptyCommand = new EmptyCommandOld();

        _isActivated = false;
    }



    #region ICommandSource implementation

	public event Action<CommandOld> OnCommand {
		add {
			_onCommand += value;
		}
		remove {
			_onCommand -= value;
		}
	}

	public void Activate()
	{
        if (_isActivated == false)
        {

			_isActivated = true;

            TouchController.I.Activate();

			TouchController.I.OnTouch += OnTouchHandler;

            
        }
	}

	public void Deactivate()
	{
		if (_isActivated == true)
		{
			_isActivated = false;
			
			TouchController.I.Deactivate();

			TouchController.I.OnTouch -= OnTouchHandler;
		}
	}

	private void OnTouchHandler(CommandOld command)
	{
		// While locked, new touches do not replace the buffered command, but listeners are still
		// notified.
		if (!_isLocked)
		{
			_command = command;
		}

		if (_onCommand != null && command != null)
		{
			_onCommand(command);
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

    public CommandOld Command {
		get {
			
			CommandOld command;

			// Both flags are needed: an inactive source still returns its buffered command even
			// when locked.
			if (_isActivated && _isLocked)
			{
				command = _emptyCommand;
			}
			else
			{
				// The command stays buffered until ClearBuffer or a newer touch, so repeated reads
				// return the same command.
				command = _command ?? _emptyCommand;
			}
		
			return command;
		}
	}

    public bool IsLock 
    {
		get { return _isLocked; } 
	}   

    #endregion

}
