/*
 * Each selectable character icon pairs a WindowSelectCharacterWidget with an argument object. The
 * widget maps its CharacterType to three icon textures (selected, unselected, disabled) and
 * switches the icon as it is selected, unselected, disabled or enabled. The widget forwards every
 * state change to its argument, then loads the matching texture. The tutorial argument keeps its
 * own enabled and selected flags and passes the chosen character on to the owning select-character
 * argument. ReadParameter must run before the state methods, because it builds the texture table
 * they read.
 */
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Data.Characters;
using com.VelteRel.Games.TribalFight.Tutorials;

using UnityEngine;

/// <summary>
/// Tutorial widget argument; the first selection completes the current tutorial step.
/// </summary>
public class WindowSelectCharacterTutorialWidgetArg : IWindowSelectCharacterWidgetArg
{
    /// <summary>
    /// Owning argument that receives the character type on every enabled selection.
    /// </summary>
    private readonly IWindowSelectCharacterArg _selectCharacterArg;
    private readonly CharacterType _characterType;
    /// <summary>
    /// Static, so the step is advanced only once per session across all widgets.
    /// </summary>
    protected static bool IsDoneTutorialStep;

    /// <summary>
    /// IsEnabled and IsSelected both start false, so Select and Unselect do nothing until Enable
    /// has been called.
    /// </summary>
    public WindowSelectCharacterTutorialWidgetArg(IWindowSelectCharacterArg selectCharacterArg, CharacterType characterType)
    {
        _selectCharacterArg = selectCharacterArg;
        _characterType = characterType;

        IsTutorialMode = true;
    }

    public void Select()
    {
        // A disabled argument ignores the click entirely, so a disabled icon cannot advance the
        // tutorial either.
        if (IsEnabled)
        {
            // Selection clears IsSelected rather than setting it; nothing in the shown code sets
            // it true.
            IsSelected = false;
            // The owning argument is told about the choice before the tutorial step is marked done
            // and advanced.
            _selectCharacterArg.Select(_characterType);
            if (!IsDoneTutorialStep)
            {
                // The flag is set before Done and Next run, so if either call throws, no later
                // selection retries the step.
                IsDoneTutorialStep = true;
                // Assumes a current tutorial and step exist; there is no null check.
                TutorialsManager.I.CurrentlyTutorial.CurrentlyStep.Done();
                TutorialsManager.I.CurrentlyTutorial.Next();
            }
        }
	}

    public void Unselect()
    {
        // Like Select, this is a no-op while disabled.
        if (IsEnabled)
        {
            IsSelected = false;
        }
    }

	public void Enable()
	{
		// Enabling leaves IsSelected as it was.
		IsEnabled = true;
    }

    public void Disable()
    {
    	IsEnabled = false;
	}

    public bool IsSelected { get; private set; }

    public bool IsEnabled { get; private set; }
    public bool IsTutorialMode { get; private set; }
}

/// <summary>
/// One character icon on the selection screen; all of its state lives in the argument, and the
/// widget only swaps textures and the button state.
/// </summary>
public class WindowSelectCharacterWidget : NGUIWindowWidget
{
    private enum SelectType
    {
        Select,
        Unselect,
        Disable
    }

    /// <summary>
    /// Stays null until ReadParameter runs, so calling Select, Unselect, Disable or Enable earlier
    /// throws when the texture is looked up.
    /// </summary>
    private Dictionary<SelectType, string> _textures;

    /// <summary>
    /// Chooses both the texture set and the crewman whose availability decides the initial enable.
    /// </summary>
    public CharacterType CharacterType;

    public UITexture IconTexture;

    public UIButton Button;

    public IWindowSelectCharacterWidgetArg Parameter
    {
        get
        {
            return (IWindowSelectCharacterWidgetArg)base.Parameter;
        }
		set
		{
			base.Parameter = value;
		}
    }

    protected override void ReadParameter()
    {
        base.ReadParameter();

        // Rebuilt on every read; an unlisted character type leaves it empty and later lookups
        // throw KeyNotFoundException.
        _textures = new Dictionary<SelectType, string>();

        // Most types follow the "<name> middle icon" pattern with " active" and " disable"
        // suffixes; Bat, Dragon and Bear use their own frame names.
        switch (CharacterType)
        {
            case CharacterType.TigerBlue:
                _textures.Add(SelectType.Select, "Middle/tigre middle icon active");
                _textures.Add(SelectType.Unselect, "Middle/tigre middle icon");
                _textures.Add(SelectType.Disable, "Middle/tigre middle icon disable");
                break;
            case CharacterType.Bull:
                _textures.Add(SelectType.Select, "Middle/bull middle icon active");
                _textures.Add(SelectType.Unselect, "Middle/bull middle icon");
                _textures.Add(SelectType.Disable, "Middle/bull middle icon disable");
                break;
            case CharacterType.Panda:
                _textures.Add(SelectType.Select, "Middle/panda middle icon active");
                _textures.Add(SelectType.Unselect, "Middle/panda middle icon");
                _textures.Add(SelectType.Disable, "Middle/panda middle icon disable");
                break;
            case CharacterType.Pantera:
                _textures.Add(SelectType.Select, "Middle/pantera middle icon active");
                _textures.Add(SelectType.Unselect, "Middle/pantera middle icon");
                _textures.Add(SelectType.Disable, "Middle/pantera middle icon disable");
                break;
            case CharacterType.Monkey:
                _textures.Add(SelectType.Select, "Middle/monkey middle icon active");
                _textures.Add(SelectType.Unselect, "Middle/monkey middle icon");
                _textures.Add(SelectType.Disable, "Middle/monkey middle icon disable");
                break;
            case CharacterType.Kangaroo:
                _textures.Add(SelectType.Select, "Middle/kangaroo middle icon active");
                _textures.Add(SelectType.Unselect, "Middle/kangaroo middle icon");
                _textures.Add(SelectType.Disable, "Middle/kangaroo middle icon disable");
                break;
            case CharacterType.Wolf:
                _textures.Add(SelectType.Select, "Middle/wolf middle icon active");
                _textures.Add(SelectType.Unselect, "Middle/wolf middle icon");
                _textures.Add(SelectType.Disable, "Middle/wolf middle icon disable");
                break;
            case CharacterType.Bat:
                _textures.Add(SelectType.Select, "Middle/v_frame02");
                _textures.Add(SelectType.Unselect, "Middle/v_frame01");
                _textures.Add(SelectType.Disable, "Middle/v_frame03");
                break;
            case CharacterType.Dragon:
                _textures.Add(SelectType.Select, "Middle/d_frame2");
                _textures.Add(SelectType.Unselect, "Middle/d_frame1");
                _textures.Add(SelectType.Disable, "Middle/d_frame3");
                break;
            case CharacterType.Bear:
                _textures.Add(SelectType.Select, "Middle/Bear_ico_choose");
                _textures.Add(SelectType.Unselect, "Middle/Bear_ico");
                _textures.Add(SelectType.Disable, "Middle/Bear_ico_disable");
                break;
        }

        if (this.IconTexture)
        {
            UITexturesManager.I.Load(_textures[SelectType.Unselect], this.IconTexture);
            // Only available characters are enabled here; others keep the unselected icon and are
            // never disabled by this call.
            if (Team.I.GetCrewman(this.CharacterType).IsAvailable)
            {
                // This goes through the widget's Enable, which does nothing while Parameter is
                // null, so an icon without an argument stays disabled.
                this.Enable();
            }
        }
    }

    public void Select()
    {
        // IsEnabled is checked before forwarding, so a disabled icon keeps its current texture.
        if (this.Parameter != null && this.Parameter.IsEnabled)
        {
            this.Parameter.Select();
            // The selected texture is loaded whatever the argument does with IsSelected; the
            // tutorial argument clears it.
            UITexturesManager.I.Load(_textures[SelectType.Select], this.IconTexture);
        }
    }

    public void Unselect()
    {
        if (this.Parameter != null && this.Parameter.IsEnabled)
        {
            this.Parameter.Unselect();
            UITexturesManager.I.Load(_textures[SelectType.Unselect], this.IconTexture);
        }
    }

    public void Disable()
    {
        if (this.Parameter != null)
        {
            // Unlike Select, this does not check IsEnabled, so it runs again even on an already
            // disabled argument.
            this.Parameter.Disable();
            UITexturesManager.I.Load(_textures[SelectType.Disable], this.IconTexture);
            if (this.Button)
            {
                // In tutorial mode a disabled icon stays clickable, and Select then returns early
                // because IsEnabled is false.
                this.Button.isEnabled = this.Parameter.IsTutorialMode || this.Parameter.IsEnabled;
            }
        }
    }

    public void Enable()
    {
        if (this.Parameter != null)
        {
            this.Parameter.Enable();
            UITexturesManager.I.Load(_textures[SelectType.Unselect], this.IconTexture);
            if (this.Button)
            {
                // For the tutorial argument, IsEnabled is true right after Enable, so the button
                // becomes clickable again.
                this.Button.isEnabled = this.Parameter.IsEnabled;
            }
        }
    }

    /// <summary>
    /// IconTexture is passed as it is; no null check is made here.
    /// </summary>
    void OnDestroy()
    {
        // Releases the texture loaded through the manager for this icon.
        UITexturesManager.I.Unload(IconTexture);
    }
}
