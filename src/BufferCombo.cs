/*
 * Turns raw fighter commands into serial-combo commands before they are buffered. Set acts only
 * while the fighter's phase is Fighting. It finds the fighter's FighterSerialComboClient on first
 * use and subscribes to it: misses, interrupts and timeouts clear the buffer, and a combo change
 * releases _isLock. An accepted step advances the combo and is rewritten as ComboStep, carrying
 * the combo id and step index. The constructor stores the newest instance in the static I.
 */
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Commands;
using com.VelteRel.Games.TribalFight.Data.Fighter;
using com.VelteRel.Games.TribalFight.Data.Fighter.Combos;
using com.VelteRel.Games.TribalFight.Tutorials;
using UnityEngine;


public class BufferCombo : BufferCommandOld
{

    
    private IFighter _fighter;
    
    
    private FighterSerialComboClient _serialCombo;


    
    /// <summary>
    /// Set after a step that leaves the combo in Next status; it blocks further steps until
    /// OnChangedCombo fires.
    /// </summary>
    private bool _isLock;


    public BufferCombo(IFighter fighter)
    {
        I = this;
        
        _fighter = fighter;
        
        Subscribe();
    }



    public static BufferCombo I { get; private set; }



    // events handlers
    private void OnTouchHandler(CommandOld command)
    {
        Set(command);
    }

    // Activate/Deactivate
    public void Subscribe()
    {

    }

    public void Unsubscribe()
    {
    }

    private void Init()
    {
        // The events are attached only on the call that first finds the component, so later calls
        // never subscribe twice.
        if (_serialCombo == null)
        {
            _serialCombo = _fighter.Root.GetComponent<FighterSerialComboClient>();
            
            if (_serialCombo != null)
            {
                _serialCombo.OnMissed += Clear;
                
                _serialCombo.OnInterrupted += Clear;
                
                _serialCombo.OnFailedByTime += Clear;

                _serialCombo.OnChangedCombo += OnChangedComboHandler;
            }
        }
    }

    private void OnChangedComboHandler(IFighter fighter)
    {

        _isLock = false;

    }

    
    public override void Clear()
    {
        base.Clear();
    }

    public override void Set(CommandOld command)
    {
        if (_fighter.Root.GetComponent<FighterPhase>().PhaseType == PhaseType.Fighting)
        {
            Init();

            // Commands that fail these checks are dropped without reaching the buffer.
            if (_serialCombo != null 
                && _isLock == false 
                && _serialCombo.IsStarted 
                && _serialCombo.IsPaused == false)
            {
                if (_serialCombo.CurrentlyCombo != null && _serialCombo.CurrentlyCombo.Status == ComboStatus.Next)
                {
                    // In Next status the passed command is only retyped to ComboNext; it is not
                    // buffered here.
                    command.Type = CommandType.ComboNext;
                }
                else
                {
                    // ComboStep commands pass unchanged; any other type must be accepted by Check,
                    // otherwise the combo is marked missed.
                    if (command.Type == CommandType.ComboStep || _serialCombo.Check(command.Type))
                    {
                        if (command.Type != CommandType.ComboStep)
                        {
                            _serialCombo.Set(command.Type);
                             
                            // Uses the status after Set has advanced the combo.
                            _isLock = _serialCombo.CurrentlyCombo.Status == ComboStatus.Next;
                            
                            command.Type = CommandType.ComboStep;
                            
                            command.Attributes = new Dictionary<string, object>
                            {
                                { AttributesType.ComboId.ToString(), _serialCombo.CurrentlyCombo.Id }, 
                                { AttributesType.SetStep.ToString(), _serialCombo.CurrentlyCombo.Index }
                            };
                        }

                        base.Set(command);

                        if (TutorialsManager.I.IsActivated)
                        {
                            TutorialsManager.I.CurrentlyTutorialStepDone();

                            // Example: with a three-step sequence, steps at index 0 and 1 move the
                            // tutorial on, while index 2 only marks the step done.
                            if (_serialCombo.CurrentlyCombo.Index < _serialCombo.CurrentlyCombo.Sequence.Length - 1)
                            {
                                TutorialsManager.I.CurrentlyTutorial.Next();
                            }
                        
                        }

                    }
                    else
                    {
                        _serialCombo.Missed();
                    }
                }
            }
            
        }

    }

}
