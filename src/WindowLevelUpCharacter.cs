/*
 * Level-up window that shows the character's portrait sprite and its new level as digit sprites.
 * ReadParameter fills the sprites and hides the tutorial group. Start advances or starts the
 * current tutorial when the argument is in tutorial mode. The OK and Customise buttons delegate to
 * the argument.
 */
using System;
using UnityEngine;
using com.VelteRel;
using com.VelteRel.Web;
using com.VelteRel.Games.TribalFight.Data.Characters;
using com.VelteRel.Games.TribalFight.Tutorials;

public class WindowLevelUpCharacter : NGUIWindow {
	
	[SerializeField]
	private UISprite characterSprite;
	[SerializeField]
	private UISprite d1Sprite;
	[SerializeField]
	private UISprite d2Sprite;
	public GameObject TutorialGroup;

	
	public IWindowLevelUpCharacterArg Parameter { 
		get { return (IWindowLevelUpCharacterArg)base.Parameter; }
		set { base.Parameter = value; }
	}
	
	protected override void ReadParameter() {
		base.ReadParameter();
		setData();
		if (TutorialGroup) {
			TutorialGroup.SetActive(false);
		}
	}
	

	void Start() {
		if (Parameter.IsTutorialMode) {
			if (TutorialsManager.I.CurrentlyTutorial.IsStarted) {
				TutorialsManager.I.CurrentlyTutorial.Next();
			} else {
				TutorialsManager.I.CurrentlyTutorial.Start();
			}
		}
	}
	
	public void setData()
	{
			characterSprite.spriteName = Parameter.Character.Type.ToString();
			characterSprite.MakePixelPerfect();
			// Enlarges the native-size sprite by 2.4, truncated; for example, 100x80 becomes
			// 240x192.
			characterSprite.SetDimensions((int)(characterSprite.localSize.x * 2.4f), (int)(characterSprite.localSize.y * 2.4f));
			int currentLevel = (int)Parameter.Character.Level.Number + 1;
			
			// Level.Number+1 is split into two digit sprites for 10 to 99, so 27 becomes "2" and
			// "7". Any other value goes on the first sprite and the second is hidden.
			if (currentLevel > 9 && currentLevel < 100) {
				d1Sprite.spriteName = (currentLevel/10).ToString();
				d2Sprite.spriteName = (currentLevel%10).ToString();
			} else {
				d1Sprite.spriteName = currentLevel.ToString();
				d2Sprite.gameObject.SetActive(false);
			}
	}
	
	public void OnOkClicked() {
		if (Parameter != null) {
			Parameter.OnClick();
		}
		Hide();
	}
	
	/// <summary>
	/// Unlike OnOkClicked, this hides the window only when a parameter exists.
	/// </summary>
	public void Customise() {
		if (Parameter != null) {
			Parameter.Customise();
			Hide();
		}
	}

}
