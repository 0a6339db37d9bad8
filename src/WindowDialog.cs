/*
 * Yes/no dialog window. It fills in the message and, when both the label and a non-empty text
 * exist, the title and button labels. It then gives all four labels the localization font: the
 * true-type font when enabled and available, otherwise the bitmap main font. Each button forwards
 * to the parameter when one is set and then hides the window.
 */
using System;
using UnityEngine;
using com.VelteRel.Dialogs;

public class WindowDialog : NGUIWindow
{
    #region Properties

    public IWindowDialogArg Parameter
    {
        get
        {
            return (IWindowDialogArg)base.Parameter;
        }
        set
        {
            base.Parameter = value;
        }
    }

    #endregion Properties

    #region Methods
    protected override void ReadParameter()
    {
        base.ReadParameter();

        // A missing Message label stops ReadParameter with an exception before any label is
        // written.
        if (!Message)
        {
            throw new ArgumentNullException("WindowMessage error: property Message is not set");
        }

        Message.text = Parameter.Message;

        // Only the empty string is excluded, so a non-empty value replaces the label text, an
        // empty value keeps what the widget already shows, and a null value still passes and is
        // assigned.
        if (lbYes && Parameter.LabelYes != string.Empty)
        {
            lbYes.text = Parameter.LabelYes;
        }

        if (lbNos && Parameter.LabelNo != string.Empty)
        {
            lbNos.text = Parameter.LabelNo;
        }

        if (lbTitle && Parameter.Title != string.Empty)
        {
            lbTitle.text = Parameter.Title;
        }

        // The font step uses all four labels without the checks above, so every label must be
        // assigned for it to run.
        if (LocalizationManager.isTrueTypeFont && LocalizationManager.langNode.trueTypeFont != null)
        {
            Message.trueTypeFont = LocalizationManager.langNode.trueTypeFont;
            lbTitle.trueTypeFont = LocalizationManager.langNode.trueTypeFont;
            lbYes.trueTypeFont = LocalizationManager.langNode.trueTypeFont;
            lbNos.trueTypeFont = LocalizationManager.langNode.trueTypeFont;
        }
        else
        {
            Message.bitmapFont = LocalizationManager.langNode.mainFont;
            lbTitle.bitmapFont = LocalizationManager.langNode.mainFont;
            lbYes.bitmapFont = LocalizationManager.langNode.mainFont;
            lbNos.bitmapFont = LocalizationManager.langNode.mainFont;
        }
    }

    public void OnYesClicked()
    {
        if (Parameter != null)
        {
            Parameter.YesClicked();
        }

        Hide();
    }

    public void OnNoClicked()
    {
        if (Parameter != null)
        {
            Parameter.NoClicked();
        }

        Hide();
    }

    #endregion Methods
    
    #region Fields
    
    public UILabel lbTitle;
    public UILabel Message;
    public UILabel lbYes;
    public UILabel lbNos;

    #endregion Fields
}
