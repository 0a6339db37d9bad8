/*
 * Holds one character widget's state and links it to the window's selection argument. Select
 * changes the window's choice and records the character on the podium, but only while the widget
 * is enabled. Unselect also does nothing while disabled. A disabled widget therefore keeps
 * whatever IsSelected value it had when it was disabled.
 */
using UnityEngine;
using com.VelteRel.Games.TribalFight;

public class WindowSelectCharacterWidgetArg : IWindowSelectCharacterWidgetArg
{
  private readonly IWindowSelectCharacterArg _selectCharacterArg;
  private readonly CharacterType _characterType;

  public WindowSelectCharacterWidgetArg (IWindowSelectCharacterArg selectCharacterArg, CharacterType characterType)
  {
    _selectCharacterArg = selectCharacterArg;
    _characterType = characterType;
    IsTutorialMode = false;
  }

  public void Select ()
  {
    // A disabled widget ignores the press, so the window's choice and the podium stay unchanged.
    if (IsEnabled)
    {
      IsSelected = true;
      _selectCharacterArg.Select (_characterType);
      // Runs after the argument's Select, which may already have raised OnSelected and
      // re-highlighted every widget.
      CharPodiumController.SetLastChar (_characterType);
    }
  }

  public void Unselect ()
  {
    if (IsEnabled)
      IsSelected = false;
  }

  public void Enable ()
  {
    IsEnabled = true;
  }

  public void Disable ()
  {
    IsEnabled = false;
  }

  public bool IsSelected { get; private set; }
  public bool IsEnabled { get; private set; }
  public bool IsTutorialMode { get; private set; }
}
