/*
 * Supplies fighter commands picked by an AiFighter, which starts with default blocking settings,
 * through the ICommandSource contract. While activated and unlocked, every read of Command asks
 * the AI for a new command type. While locked, reads return a NoneCommand a limited number of
 * times and then the empty command. Activate, Deactivate, Lock and Unlock only flip flags that the
 * getter checks on each read.
 */
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.AI;
using com.VelteRel.Games.TribalFight.AI.Settings;
using com.VelteRel.Games.TribalFight.Commands;
using com.VelteRel.Serializer;
using UnityEngine;


public class AIDefenceCommandSource : ICommandSource
{
    
    private AiFighter  _aiFighter;
    
    private CommandOld _command;
    private CommandOld _emptyCommand;
    private CommandOld _noneCommand;

    private bool _isLocked;
    /// <summary>
    /// Caps how many locked reads return the NoneCommand; each unlocked read sets it to 1.
    /// </summary>
    private int  _countNone;
    /// <summary>
    /// The constructor leaves this false, so Command returns the empty command until Activate is
    /// called.
    /// </summary>
    private bool _isActivated;

    
    
    
    
    // conctructor
    
    public AIDefenceCommandSource()
    {
      
            _aiFighter = new AiFighter();

          
            _aiFighter.SetSettings(new AiDefenceBlockingSettingDefault());
          
            _emptyCommand = new EmptyCommandOld();
        
            _isLocked = false;
    }





    public void SetSettings(AiProbabilitySettings probabilitySettings)
    {
        
            _aiFighter.SetSettings(probabilitySettings);
    }
    
    
    // ICommandSource implementation
    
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
            if (_isActivated)
            {
                if (!_isLocked)
                {
                    // An unlocked read restarts the locked sequence, so the next locked read
                    // creates a fresh NoneCommand.
                    _noneCommand = null;

                    _countNone = 1;

                    var type = _aiFighter.GetCommand();
                    
                    // Only block commands get a TutorialStep attribute of 10; other types get no
                    // attributes here.
                    if (type == CommandType.BlockLeft || type == CommandType.BlockRight)
                    { 
                     
                        _command = new CommandOld(type);
                     
                        _command.Attributes = new Dictionary<string, object>
                        {
                            { AttributesType.TutorialStep.ToString() , 10 }
                        };
                    }
                    else
                    {
                        _command = new CommandOld(type);
                    }



                    _command = _command ?? _emptyCommand;
                    return _command;
                }
                else if (_noneCommand == null)
                {
                    _noneCommand = new NoneCommand();
                    return _noneCommand;
                } 
                else if (_noneCommand != null && _countNone < 2)
                {
                    _countNone++;
                    return _noneCommand;
                }

            }

            return _emptyCommand;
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

    public bool IsLock
    {
        get { return _isLocked; }
    }
}
