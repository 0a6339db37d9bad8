/*
 * Popup that describes a character, placed beside a container object. Show refills the icon and
 * the localized name and description only when the character type has changed since the last Show.
 * It repositions the popup on every Show. Hide closes the window and then runs the argument's hide
 * callback.
 */
using com.VelteRel;
using com.VelteRel.Games.TribalFight;
using UnityEngine;

public class WindowPopupCharacter : NGUIWindow
{
    public CharacterHeadIconWidget IconCharacter;
    public UILabel NameCharacter;
    public UILabel DescriptionCharacter;
    
    CharacterType _characterType;
    
	public WindowPopupCharacter()
	{
	}
	
	public IWindowPopupCharacterArg Parameter
	{
		get { return (IWindowPopupCharacterArg)base.Parameter; }
		set { base.Parameter = value;}
	}
	
	protected override void ReadParameter()
	{
		base.ReadParameter();
	}
	
	protected override void Awake()
	{
		base.Awake();
    }
    public void Start()
    {        
    }
	
	public override void Show ()
	{
		if (_characterType != Parameter.CharacterType)
		{
			_characterType = Parameter.CharacterType;

            string cName = _characterType.ToString();

            IconCharacter.Parameter = new CharacterHeadIconSmallWidgetArg(Parameter.CharacterType);
            NameCharacter.text = LocalizationManager.Text("avatar." + cName + ".name");
            DescriptionCharacter.text = LocalizationManager.Text("avatar." + cName + ".description.rating");
        }
        var bgSprite = this.transform.Find("Content/Background").GetComponent<UISprite>();
        float height = bgSprite.height;
        float width = bgSprite.width;
        // This factor scales the background size in pixels to world units, and each shift uses 70%
        // of the scaled size. Example: a height of 200 gives an offset of about 0.165, and a width
        // of 300 gives a left shift of about 0.247.
        float s = 0.0011764701f; //~ 1/850 

        // Mathf.Sign returns 1 for zero. So a container at or below y 0 puts the popup above it,
        // and one above 0 puts the popup below it.
        float offsetY = Mathf.Sign(-Parameter.Container.transform.position.y) * s * height * 0.7f;

        gameObject.transform.position = new Vector3(Parameter.Container.transform.position.x - s*width*0.7f, Parameter.Container.transform.position.y + offsetY, 0f);

        base.Show();
    }

	public override void Hide ()
	{
		base.Hide();
        if (Parameter != null)
        {
            Parameter.Hide();
        }
	}
}
