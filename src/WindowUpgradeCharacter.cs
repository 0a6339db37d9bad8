using UnityEngine;
using System;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Tutorials;


public class WindowUpgradeCharacter : NGUIWindow
{
	[SerializeField] private Transform	characterParent;
	[SerializeField] private Transform	characterPosition;
	[SerializeField] private GameObject mask;
	
	[SerializeField] private UILabel fireballLabel;
	[SerializeField] private UISprite fireball2Sprite;
	[SerializeField] private UILabel fireball2Label;
	
	public static WindowUpgradeCharacter I;
	
	public UIButton BuyButton;
	public UIButton CancelButton;
	public UIButton CloseButton;
	
	public GameObject TutorialGroup;
	
	[SerializeField] private UILabel costLabel;
	
	private GameObject _characterModel;
    
	/// <summary>
	/// Set when a model object is created and cleared on the next LateUpdate.
	/// </summary>
	private bool needSetAvatar;

	public IWindowUpgradeCharacterArg Parameter
	{
		get
		{
			return (IWindowUpgradeCharacterArg)base.Parameter;
		}
		set
		{
			base.Parameter = value;
		}
	}

	protected override void ReadParameter()
	{
		base.ReadParameter();
		InstantiateModel();
		setData();
		
		if(TutorialGroup)
		{
			TutorialGroup.SetActive(Parameter.IsTutorialMode);
		}
	}
	
	protected override void Awake()
	{
		I = this;
	}
	
	void LateUpdate()
	{
		if(needSetAvatar)
		{
			needSetAvatar = false;
		}
	}
	
	void InstantiateModel()
	{
		Vector3 scale = calcScale();
		
		_characterModel = new GameObject();
		
		needSetAvatar = true;
	}
	
	Vector3 calcScale()
	{
		return new Vector3(0.5f, 0.5f, 0.5f);
	}
	
	/// <summary>
	/// The parameter runs first, which in tutorial mode advances the tutorial, then music volume is
	/// restored, the window hides and the model is destroyed.
	/// </summary>
	public void CancelUpgrade()
	{
		if(Parameter != null)
		{
			Parameter.CancelUpgrade();
		}
		
		MusikManager.SetNormalVolume();
		Hide();	
		DestroyModel();
	}
	
	public void UpgradeAvatarHandler()
	{
		if(Parameter != null)
		{
			Parameter.UpgradeAvatarHandler();
		}
		
		Hide();
		DestroyModel();
	}	
	
	private void DestroyModel()
	{
		// Skips the call when no model was created or it was already destroyed, since Unity
		// objects compare as false then.
		if(_characterModel)
		{
			UnityEngine.Object.Destroy(_characterModel);	
		}
	}
	
	void setData()
	{
	}
	
	public override void Show() 
	{
		base.Show();
	}
}
