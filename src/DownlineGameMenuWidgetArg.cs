using System;

using com.VelteRel;
using com.VelteRel.Games.TribalFight.Data.Characters;
using com.VelteRel.Games.TribalFight;

/// <summary>
/// Represent DownlineGameMenuWidget widget argument class.
/// </summary>
public class DownlineGameMenuWidgetArg : IDownlineGameMenuWidgetArg
{
    /// <summary>
    /// Represent current character.
    /// </summary>
    private Character _character;

    /// <summary>
    /// Represents go to back action.
    /// </summary>
    private Action _gotoBackAction;

    /// <summary>
    /// Represent show scroll action.
    /// </summary>
    private Action _showScrollAction;

    /// <summary>
    /// Initializes a new instance of the DownlineGameMenuWidgetArg class.
    /// </summary>
    public DownlineGameMenuWidgetArg(Character character, Action gotoBackAction, Action showScroll = null)
    {
        this._character = character;
        this._gotoBackAction = gotoBackAction;
        this._showScrollAction = showScroll;
        // A null back action hides the back button.
        this.IsShowBack = gotoBackAction != null;
    }

    /// <summary>
    /// Gets current character type.
    /// </summary>
    public com.VelteRel.Games.TribalFight.CharacterType CharacterType 
    {
        get
        {
            return _character.Type;
        }
    }

    public string Nickname 
    { 
        get
        {
            return Game.Profile.Data.Nickname;
        }
    }

    /// <summary>
    /// Open gold shop.
    /// </summary>
    public void OpenGoldShop()
    {
        // Purchases need a connection; offline mode shows a message instead of the shop.
        if (Game.IsOfflineMode)
        {
            WindowsManager.ShowWindow<WindowMessage>(new WindowMessageArg(LocalizationManager.Text("error.needinetforpurchase")));
        }
        else
        {
            WindowsManager.ShowWindow<WindowShop>(new WindowShopArg(null, com.VelteRel.CurrencyType.Gold));
        }
    }

    /// <summary>
    /// Show silver shop window.
    /// </summary>
    public void OpenSilverShop()
    {
        if (Game.IsOfflineMode)
        {
            WindowsManager.ShowWindow<WindowMessage>(new WindowMessageArg(LocalizationManager.Text("error.needinetforpurchase")));
        }
        else
        {
            WindowsManager.ShowWindow<WindowShop>(new WindowShopArg(null, com.VelteRel.CurrencyType.Silver));
        }
    }

    /// <summary>
    /// Go to back action.
    /// </summary>
    public void GotoBack()
    {
        if (_gotoBackAction != null)
        {
            _gotoBackAction();
        }
    }

    /// <summary>
    /// Show scroll window.
    /// </summary>
    public void OpenScroll()
    {
        if (_showScrollAction != null)
        {
            _showScrollAction();
        }
        else
        {
            // Without a custom action the default scroll window opens.
            WindowsManager.ShowWindow<WindowScroll>(new WindowScrollArg());
        }
    }

    /// <summary>
    /// Represent value indicates that show back button.
    /// </summary>
    public bool IsShowBack { get; private set; }
}
