/*
 * Shows a dragon dialog line chosen by the argument's chapter or ladder index. A non-negative
 * chapter takes priority, and if both indices are negative the text is left as it was. Only
 * chapter 0 and ladders 0 and 1 have text; other values print a warning. The label font follows
 * the language's TrueType or bitmap setting.
 */
using System;
using com.VelteRel.Web;
using UnityEngine;

public class WindowDragonDialog : NGUIWindow {
	
	[SerializeField]
	public UILabel Dialog;
	
	public IWindowDragonDialogArg Parameter { 
		get { return (IWindowDragonDialogArg)base.Parameter; }
		set { base.Parameter = value; }
	}
	
	protected override void ReadParameter() {
		base.ReadParameter();

		if (Parameter != null) {
			if (Parameter.chapter >= 0)
				showChapterFinished();
			else if (Parameter.ladder >= 0)
				showLaderFinished();
		}

		if (LocalizationManager.isTrueTypeFont && LocalizationManager.langNode.trueTypeFont != null)
			Dialog.trueTypeFont = LocalizationManager.langNode.trueTypeFont;
		else
			Dialog.bitmapFont = LocalizationManager.langNode.mainFont;

	}
	
	void showChapterFinished()
	{
		switch (Parameter.chapter) {
		case 0:
			// Chapter text is upper-cased; ladder text is shown as stored.
			Dialog.text = LocalizationManager.Text("dragon.dialog.chapter.0").ToUpper();
			break;
		default:	
			print ("Warning! There is no such a dialog!!!");
			break;
		}
	}	
	void showLaderFinished()
	{
		switch (Parameter.ladder) {
		case 0:
			Dialog.text = LocalizationManager.Text("dragon.dialog.ladder.0");
			break;
		case 1:
			Dialog.text = LocalizationManager.Text("dragon.dialog.ladder.1");
			break;	
		default:	
			print ("Warning! There is no such a dialog!!!");
			break;
		}
	}
}
