/*
 * Supplies defence commands through ICommandSource and turns a simple tap into a rage kick.
 * Activate and Deactivate add and remove the EasyTouch tap handler, and _isActivated guards them
 * so each change happens once. A tap while active unlocks every source in CommandSourceManager and
 * makes the next unlocked read return one RageKick. Otherwise Command follows the lock pattern of
 * the AI defence source, ending in the empty command.
 */
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.AI;
using com.VelteRel.Games.TribalFight.AI.Settings;
using com.VelteRel.Games.TribalFight.Commands;
using com.VelteRel.Serializer;
using UnityEngine;

public class DefenceCommandSource : ICommandSource
{
    
    private AiFighter  _aiFighter;
    
    private CommandOld _command;
    private CommandOld _emptyCommand;
    private CommandOld _noneCommand;

    private bool _isLocked;
    /// <summary>
    /// A pending tap that one unlocked Command read uses up; ClearBuffer also drops it.
    /// </summary>
    private bool _isTap;
    private int  _countNone;
    private bool _isActivated;

    
    
    
    
    // conctructor
    
    public DefenceCommandSource()
    {
      
            _aiFighter = new AiFighter();

          
            _aiFighter.SetSettings(new AiDefenceBlockingSettingDefault());
          
            _emptyCommand = new EmptyCommandOld();
        
            _isActivated = false;
    }





    public void SetSettings(AiProbabilitySettings probabilitySettings)
    {
        
            _aiFighter.SetSettings(probabilitySettings);
    }
    
    
    // ICommandSource implementation
    
    public void Activate()
    {

        // The guard stops a second Activate from adding the tap handler twice.
        if(_isActivated == false)
        {

            _isActivated = true;

            EasyTouch.On_SimpleTap += OnSimpleTapHandler;

        }
        
    }

    public void Deactivate()
    {
        if (_isActivated)
        {
         
            _isActivated = false;

            EasyTouch.On_SimpleTap -= OnSimpleTapHandler;
        }
        
    }



    private void OnSimpleTapHandler(Gesture gesture)
    {
        // Further taps before the pending one is read are ignored.
        if (!_isTap && _isActivated)
        {
            _isTap = true;

            // Unlocks every cached source, this one included, so the rage kick can be read at
            // once.
            CommandSourceManager.I.UnlockAll();
            
        }
    }

    public CommandOld Command
    {
        get
        {
            if (_isActivated)
            {
                if (!_isLocked)
                {

                    // The tap wins over everything else. It returns before the NoneCommand
                    // counters are reset, and each tap yields a new CommandOld.
                    if (_isTap)
                    {
                        _isTap = false;
                        
                        return new CommandOld(CommandType.RageKick);
                    }
                    
                    _noneCommand = null;

                    _countNone = 1;
                    
                    // The AI is asked only while _command already holds a command; while it is
                    // null, the read returns the empty command.
                    if (_command != null)
                    {
                        var type = _aiFighter.GetCommand();
                        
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
    
    /// <summary>
    /// Drops only the pending tap; _command is left as it is.
    /// </summary>
    public void ClearBuffer()
    {
        _isTap = false;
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
