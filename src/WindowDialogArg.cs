/*
 * Argument for the dialog window. It sets the message and, in the longer constructor, the title
 * and button labels as well. When a main screen is passed, it hides that screen's menu.
 */
using com.VelteRel.Dialogs;
using com.VelteRel.Games.TribalFight;
using UnityEngine;

public class WindowDialogArg : YesNoDialogArg, IWindowDialogArg
{
    #region Constructors

    public WindowDialogArg(string message, MainScreen mainScreen = null)
    {
        Message = message;

        _mainScreen = mainScreen;

        // The Unity object check skips the menu call for a null or destroyed screen.
        if (_mainScreen)
        {
            _mainScreen.ShowMenu(false);
        }
    }

    public WindowDialogArg(string message, string title, string lbYes, string lbNo, MainScreen mainScreen = null)
    {
        Message = message;

        _mainScreen = mainScreen;

        if (_mainScreen)
        {
            _mainScreen.ShowMenu(false);
        }
        
        LabelYes = lbYes;
        LabelNo = lbNo;
        Title = title;
    }

    #endregion Constructors

    #region Properties

    /// <summary>
    /// Always returns the fixed word shown, independent of LabelYes.
    /// </summary>
    public string LabelOk
    {
        get
        {
            return "Да";
        }
    }

    #endregion Properties

    #region Fields
    private MainScreen _mainScreen;

    #endregion Fields
}
