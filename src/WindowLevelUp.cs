/*
 * Level-up window showing the character's picture and the new level as one or two digit sprites.
 * An optional Dojo button hands off to the argument before hiding.
 */
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Matching;
using UnityEngine;

public class WindowLevelUp : NGUIWindow
{
	
	public UISprite CurrentChar;
	public UISprite D1;
	public UISprite D2;
	
	public GameObject b_Dojo;
	
	public IWindowLevelUpArg Parameter
	{
		get
		{
			return (IWindowLevelUpArg)base.Parameter;
		}
		set
		{
			base.Parameter = value;
		}
	}
	
	protected override void ReadParameter()
	{
		base.ReadParameter();
		
		if (this.Parameter != null)
		{
			if(!Parameter.dojo)
			{
				// The button is hidden when the argument disallows the dojo.
				b_Dojo.SetActive(false);
			}
			SetPicture(Parameter.Characters);
			SetLevel(Parameter.level);
		}
	}
	
	public void OK()
	{
		if (this.Parameter != null)
		{
			Hide();
		}
	}
	
	public void Dojo()
	{
		if (this.Parameter != null)
		{
			this.Parameter.Dojo();
			Hide();
		}
	}
	
	void SetPicture(CharacterType ch)
	{
		// Sprite names are taken from the CharacterType enum names.
		CurrentChar.spriteName = ch.ToString();
		CurrentChar.aspectRatio = 1.0f;
	}
	
	void SetLevel(int level)
	{
		// Levels 10 to 99 split into tens and units, e.g. 47 gives sprites "4" and "7". Any other
		// value uses one sprite named after the whole number and hides the second digit.
		if(level > 9 && level < 100)
		{
			D1.spriteName = (level/10).ToString();
			D2.spriteName = (level%10).ToString();
		}
		else
		{
			D1.spriteName = level.ToString();
			D2.gameObject.SetActive(false);
		}
	}
}
