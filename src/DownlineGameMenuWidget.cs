using com.VelteRel;

using UnityEngine;
using com.VelteRel.Games.TribalFight;

/// <summary>
/// Represent DownlineGameMenuWidget widget.
/// </summary>
public class DownlineGameMenuWidget : HasParameter
{
    /// <summary>
    /// Represent icon of head.
    /// </summary>
    public CharacterHeadIconWidget HeadIcon;
    
    /// <summary>
    /// Represent label for nickname.
    /// </summary>
    public UILabel Nickname;

    /// <summary>
    /// Represent back button.
    /// </summary>
    public UIButton BackButton;

    /// <summary>
    /// Represent back button label.
    /// </summary>
    public UILabel BackButtonLabel;

    /// <summary>
    /// Gets or sets parameter.
    /// </summary>
    public IDownlineGameMenuWidgetArg Parameter
    {
        get
        {
            return (IDownlineGameMenuWidgetArg)base.Parameter;
        }
        set
        {
            base.Parameter = value;
        }
    }

    /// <summary>
    /// Readings parameters.
    /// </summary>
    protected override void ReadParameter()
    {
        base.ReadParameter();

        if (HeadIcon)
        {
            // The head icon uses the small sprite argument; it must be in UseSmall mode to show
            // this sprite name.
            HeadIcon.Parameter = new CharacterHeadIconSmallWidgetArg(Parameter.CharacterType);
        }

        if (BackButton)
        {
            // The back button appears only when a back action was supplied.
            BackButton.gameObject.SetActive(Parameter.IsShowBack);
        }
    }

    /// <summary>
    /// Open gold shop.
    /// </summary>
    public void OpenGoldShop()
    {
        if (this.Parameter != null)
        {
            this.Parameter.OpenGoldShop();
        }
    }

    /// <summary>
    /// Open coins shop.
    /// </summary>
    public void OpenSilverShop()
    {
        if (this.Parameter != null)
        {
            this.Parameter.OpenSilverShop();
        }
    }

    /// <summary>
    /// Shows scroll window.
    /// </summary>
    public void OpenScroll()
    {
        if (Parameter != null)
        {
            Parameter.OpenScroll();
        }
    }

    /// <summary>
    /// Show scroll of skills window.
    /// </summary>
    public void OpenDOJO()
    {
        // Hides the main screen and menu before opening the dojo, which gets the character
        // selection window.
        if (MainScreen.I != null)
        {
            MainScreen.I.gameObject.SetActive(false);
            MainScreen.I.ShowMenu(false);
            WindowsManager.ShowWindow<WindowDojo>(new WindowDojoArg(WindowSelectCharacter.I, 0));
        }
    }

    /// <summary>
    /// Go to back action.
    /// </summary>
    public void GotoBack()
    {
        if (Parameter != null)
        {
            Parameter.GotoBack();
        }
    }

    public void SetTextForButton(string value)
    {
        if (BackButtonLabel)
        {
            BackButtonLabel.text = value;

            // Uses the language's TrueType font when one is set, otherwise its bitmap font.
            if (LocalizationManager.isTrueTypeFont && LocalizationManager.langNode.trueTypeFont != null)
            {
                BackButtonLabel.trueTypeFont = LocalizationManager.langNode.trueTypeFont;
            }
            else
            {
                BackButtonLabel.bitmapFont = LocalizationManager.langNode.mainFont;
            }
        }
    }

    /// <summary>
    /// Updates this instance.
    /// </summary>
    private void Update()
    {
        // Reread every frame so nickname changes appear without new parameters.
        if (Nickname && Parameter != null)
        {
            Nickname.text = Parameter.Nickname;
        }
    }
}
