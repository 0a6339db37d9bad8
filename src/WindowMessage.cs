/*
 * Displays one message with an OK button. The text comes from the argument and the font from the
 * current localization language.
 */
using System;
using com.VelteRel;
using com.VelteRel.Dialogs;
using UnityEngine;

public class WindowMessage : NGUIWindow
{
    public UILabel Message;
    
	public WindowMessage()
	{
	}
	
	public IWindowMessageArg Parameter
	{
		get { return (IWindowMessageArg)base.Parameter; }
		set { base.Parameter = value; }
	}
	
	protected override void ReadParameter()
	{
		base.ReadParameter();
		// The label is required. Parameter is read without a null check, so an argument must be
		// set before the window reads it.
		if (Message == null)
		{
			throw new ArgumentNullException("WindowMessage error: property Message is not set");
        }
        Message.text = Parameter.Message;
        // A TrueType font is used only when the language asks for one and provides it; otherwise
        // the bitmap main font is used.
        if (LocalizationManager.isTrueTypeFont == true && LocalizationManager.langNode.trueTypeFont != null)
        {
            Message.trueTypeFont = LocalizationManager.langNode.trueTypeFont;
        } else
        {
            Message.bitmapFont = LocalizationManager.langNode.mainFont;
        }
        this.transform.localPosition = new Vector3(0f, 0f, -500f);
    }
    
    public void OnOkClick()
    {
        if (Parameter != null)
        {
            Parameter.OkClicked();
        }
        // The window hides even when no argument was set.
        Hide();
    }
}
