/*
 * Drives one character's panel, which switches between avatar, aura, item and "coming soon" views.
 * ReadParameter first detaches everything attached for the previous parameter, then hooks events
 * from both the team's crewman and the parameter. Team events go to handlers that refresh bonuses
 * and may switch to the coming-soon view. Parameter events only refresh bonuses. OpenPanel records
 * the current view in _panelType and shows or hides each widget; UpdateData later reads that field
 * to decide which bonuses to rebuild.
 */
using UnityEngine;
using System;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Data.Characters;

public class UnlockedCharacterUIManager : HasParameter
{
	/// <summary>
	/// Kept so Unsubscribe can still reach the old parameter's character type and events after
	/// Parameter has been replaced; null until the first ReadParameter.
	/// </summary>
	private IUnlockedCharacterUIManagerArg _prevParameter;
	
	public CharacterModelWidget ModelWidget;
	public BonusesWidget BonusesWidget;
	public RequirementsWidget RequirementsWidget;
	public GroupButtonController ButtonController;
	public UILabel Name;
	
	public CharacterClothPanel Items;
	
	public GameObject CommingSoon;
	
	/// <summary>
	/// Defaults to Avatar (0) until OpenPanel runs; UpdateData acts only on Avatar and Aura.
	/// </summary>
	private PanelType _panelType;
	
	public IUnlockedCharacterUIManagerArg Parameter
    {
        get
        {
            return (IUnlockedCharacterUIManagerArg)base.Parameter;
        }
        set
        {
            base.Parameter = value;
        }
    }
	
	protected override void ReadParameter()
    {
		// Detaching first means reading a second parameter, or the same one again, leaves one set
		// of handlers rather than stacking duplicates on old and new characters.
		Unsubscribe();
		_prevParameter = Parameter;
		Parameter.Subscribe();
        base.ReadParameter();
		
		if(ModelWidget)
		{
			ModelWidget.Parameter = Parameter.ModelArg;
		}
		
		if(Name)
		{
			// The key is the prefix plus Parameter.Name, e.g. a Name of "Tiger" looks up
			// "dojo.class.Tiger".
			Name.text = LocalizationManager.Text("dojo.class." + Parameter.Name);	
			
			// The TrueType font is used only when the language enables it and supplies one;
			// otherwise the language's bitmap font is applied.
			if(LocalizationManager.isTrueTypeFont && (LocalizationManager.langNode.trueTypeFont != null))
			{
				Name.trueTypeFont = LocalizationManager.langNode.trueTypeFont;
			}
			else
			{
				Name.bitmapFont = LocalizationManager.langNode.mainFont;
			}
			
		}
		
		// Crewman events must be removed in Unsubscribe with the same CharacterType, which is why
		// the parameter is remembered in _prevParameter.
		Team.I.GetCrewman(Parameter.CharacterType).OnAura += OnAuraHandler;
		Team.I.GetCrewman(Parameter.CharacterType).OnAvatar += OnAvatarHandler;
		Team.I.GetCrewman(Parameter.CharacterType).OnLevel += OnLevelHandler;
		
		Parameter.OnAura += UpdateData;
		Parameter.OnAvatar += UpdateData;
		Parameter.OnLevel += UpdateData;
    }
	
	private void OnDestroy()
	{
		Unsubscribe();	
	}
	
	private void Unsubscribe()
	{
		if(_prevParameter != null)
		{
			_prevParameter.Unsubscribe();
			
			_prevParameter.OnAura -= UpdateData;
			_prevParameter.OnAvatar -= UpdateData;
			_prevParameter.OnLevel -= UpdateData;
			
			Team.I.GetCrewman(_prevParameter.CharacterType).OnAura -= OnAuraHandler;
			Team.I.GetCrewman(_prevParameter.CharacterType).OnAvatar -= OnAvatarHandler;
			Team.I.GetCrewman(_prevParameter.CharacterType).OnLevel -= OnLevelHandler;
		}
	}
	
	/// <summary>
	/// Rebuilds bonuses from the parameter's bonuses plus those at the character's current avatar
	/// or aura index; for the Items and CommingSoon views nothing changes.
	/// </summary>
	private void UpdateData()
	{
		Character character = Team.I[Parameter.CharacterType];
		
		if(_panelType == PanelType.Aura)
		{
			BonusesWidget.Parameter = new BonusesWidgetArg(Parameter.AuraBonuses, character.Auraes[character.AuraIndex].Bonuses);
		}
		
		if(_panelType == PanelType.Avatar)
		{
			BonusesWidget.Parameter = new BonusesWidgetArg(Parameter.AvatarBonuses, character.Avatars[character.AvatarIndex].Bonuses);
		}
	}
	
	private void OnEnable()
	{
		if(ButtonController)
		{
			ButtonController.OnClicAvatar();
		}
	}
	
	private void OnLevelHandler()
	{
		if(Parameter != null)
		{
			// The crewman's Experience value is truncated to int before being passed on, e.g. 12.7
			// becomes 12.
			Parameter.AddExperience((int)Team.I.GetCrewman(Parameter.CharacterType).Experience.Value);
		}
		UpdateData();
	}
	
	private void OnAvatarHandler()
	{
		UpdateData();
		
		// No further avatar remains once the index is the last one, e.g. 3 avatars and AvatarIndex
		// 2 gives 3 >= 3, so the coming-soon view opens.
		if(Team.I[Parameter.CharacterType].AvatarIndex + 1 >= Team.I[Parameter.CharacterType].Avatars.Count)
		{
			OpenPanel(PanelType.CommingSoon);
		}
	}
	
	private void OnAuraHandler()
	{
		UpdateData();
		
		if(Team.I[Parameter.CharacterType].AuraIndex + 1 >= Team.I[Parameter.CharacterType].Auraes.Count)
		{
			OpenPanel(PanelType.CommingSoon);
		}
	}
	
	public void ShowAwatar()
	{
		// Does nothing until a parameter is set. With AvatarIndex 1 of 3 avatars, 2 < 3 opens the
		// avatar view.
		if (IsParameterSet)
        {
			if(Team.I[Parameter.CharacterType].AvatarIndex + 1 < Team.I[Parameter.CharacterType].Avatars.Count)
			{
				OpenPanel(PanelType.Avatar);
			}
			else
			{
				OpenPanel(PanelType.CommingSoon);
			}
		}
	}
	
	public void ShowAuras()
	{
		if (IsParameterSet)
        {
			if(Team.I[Parameter.CharacterType].AuraIndex + 1 < Team.I[Parameter.CharacterType].Auraes.Count)
			{
				OpenPanel(PanelType.Aura);
			}
			else
			{
				OpenPanel(PanelType.CommingSoon);
			}
		}
	}
	
	/// <summary>
	/// Cancels the crewman's try first, then applies the visibility rules. Requirements, model,
	/// bonuses and name are shown only for Avatar or Aura, items only for Items, and the
	/// coming-soon object only for CommingSoon. Each widget is optional and skipped when
	/// unassigned.
	/// </summary>
	private void OpenPanel(PanelType panelType)
	{
		_panelType = panelType;
		
		Character character = Team.I.GetCrewman(Parameter.CharacterType);
		character.CancelTry();
		
		if(RequirementsWidget)
		{
			RequirementsWidget.gameObject.SetActive(panelType == PanelType.Avatar || panelType == PanelType.Aura);
		
			if(panelType == PanelType.Aura)
			{
				RequirementsWidget.Parameter = Parameter.AuraRequirements;
			}
		
			if(panelType == PanelType.Avatar)
			{
				RequirementsWidget.Parameter = Parameter.AvatarRequirements;
			}
		}
		
		if(ModelWidget)
		{
			ModelWidget.gameObject.SetActive(panelType == PanelType.Avatar || panelType == PanelType.Aura);
			
			if(panelType == PanelType.Aura)
			{
				// The aura view shows the model with its aura and the avatar view shows it
				// without, so switching views toggles the effect.
				ModelWidget.AuraOn();
			}
			
			if(panelType == PanelType.Avatar)
			{
				ModelWidget.AuraOff();
			}
		}
		
		if(BonusesWidget)
		{
			BonusesWidget.gameObject.SetActive(panelType == PanelType.Avatar || panelType == PanelType.Aura);
			
			if(panelType == PanelType.Aura)
			{
				BonusesWidget.Parameter = new BonusesWidgetArg(Parameter.AuraBonuses, character.Auraes[character.AuraIndex].Bonuses);
			}
			
			if(panelType == PanelType.Avatar)
			{
				BonusesWidget.Parameter = new BonusesWidgetArg(Parameter.AvatarBonuses, character.Avatars[character.AvatarIndex].Bonuses);
			}
		}
		
		if(Name)
		{
			Name.gameObject.SetActive(panelType == PanelType.Avatar || panelType == PanelType.Aura);
		}
		
		if(Items)
		{
			Items.gameObject.SetActive(panelType == PanelType.Items);
		}
		
		if(CommingSoon)
		{
			CommingSoon.gameObject.SetActive(panelType == PanelType.CommingSoon);
		}
	}
	
	public void ShowCharacterCloth(ItemType cct)
	{
		// The view is opened before Init. Items is used here without a null check, so it must be
		// assigned for this call.
		OpenPanel(PanelType.Items);
		
		Items.Init(cct);
	}
	
	public void BuyAvatar()
	{
		if(Parameter != null)
		{
			Parameter.BuyAvatar();
		}
	}
	
	public void BuyAura()
	{
		if(Parameter != null)
		{
			Parameter.BuyAura();
		}
	}
	
	/// <summary>
	/// Numeric values matter: the default field value 0 is Avatar.
	/// </summary>
	private enum PanelType
	{
		Avatar = 0,
		Aura = 1,
		Items = 2,
		CommingSoon = 3
	}
}
