/*
 * Runs the dojo screen, which switches between a character panel and an appearance (customisation)
 * panel for the selected crewman. ReadParameter shows the tutorial visuals, opens the character
 * panel and raises isAppearanceOn. It also subscribes to character changes and switches to the
 * appearance panel when SectionAutoShop is positive. Start picks the crewman for
 * CharactersFactory.SelectedType and sends it through OnSetCharacter, which feeds the character,
 * model, unlocked-group and downline widgets. ShowCustomPanel can set a one-shot flag that a later
 * Show uses to open an item tab after a short delay.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using com.VelteRel;
using com.VelteRel.Web;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Data.Characters;
using com.VelteRel.Games.TribalFight.Customisation;
using com.VelteRel.Games.TribalFight.Money;
using com.VelteRel.Games.TribalFight.Items;
using com.VelteRel.Games.TribalFight.Items.Data;
using com.VelteRel.Games.TribalFight.Tutorials;

public class WindowDojo : NGUIWindow {
	
	#region STATIC_ACTIONS
	/// <summary>
	/// Raised by ReadParameter after the character panel is shown; listeners get no arguments.
	/// </summary>
	public static event Action isAppearanceOn;
	/// <summary>
	/// Raised at the end of every ToAppearance call with the section id passed in, which is 0 when
	/// none was given.
	/// </summary>
	public static event Action<int> isAppearanceTo;
	public CharacterWidget CharacterWidget;
	public DownlineGameMenuWidget DownlinePref;
	public Transform DownlineContainer;
	public CharacterModelWidget ModelWidget;
	public UnlockedCharacterUIManager UnlockedCharacterGroupPanel;
	public WindowDojoBuyPopUp DojoBuyPopUp;

	[SerializeField]
	private GameObject characterParentPanel;
	public UILabel appearanceButtonText;
	public Light LastSelectedCharacterLight;
	[SerializeField]
	private GameObject _charactersPanelMask;
	
	private const string UPGRADE_BUTTON_AVAILABLE = "UPGRADE AVATAR";
	private const string NEW_AVATAR_BUTTON_AVAILABLE = "NEW AVATAR";
	private const string UPGRADE_MAX = "MAX UPGRADE";
	private const string DESCRIPTION_HINT = "You can get Exp for all ingame Activities \nPvP \nSingle Campaign \nTasks";
	/// <summary>
	/// Created once by CreateDownline; while it is non-null, no further copy of the prefab is made.
	/// </summary>
	private DownlineGameMenuWidget _downlineWidget;
	public GameObject TutorialGroup;
	public GameObject TutorialCap;
	#endregion STATIC_ACTIONS
	
	#region FIELDS
	/// <summary>
	/// The character whose OnLevel event this window listens to; OnSetCharacter replaces it and
	/// OnDestroy detaches it.
	/// </summary>
	Character _character;
	/// <summary>
	/// True while the character panel is visible; ToAppearance flips it to choose which panel to
	/// show.
	/// </summary>
	bool _isCharactersPanelActiveted;
	/// <summary>
	/// Item type that AutoCheckPanel opens; only ShowCustomPanel sets it, and only for a positive
	/// section id.
	/// </summary>
	ItemType _itemTypeAutoOpen;
	/// <summary>
	/// One-shot flag: Show clears it and starts AutoCheckPanel, so each request opens the tab once.
	/// </summary>
	bool _startAutoCheckPanel;
	bool needSetAvatar;
	#endregion FIELDS
	
	#region PROPERTIES
	/// <summary>
	/// Casts the base parameter; null passes through, but any other type that is not an
	/// IWindowDojoArg throws InvalidCastException.
	/// </summary>
	public IWindowDojoArg Parameter { 
		get { return (IWindowDojoArg)base.Parameter; }
		set { base.Parameter = value; }
	}
	#endregion PROPERTIES
	
	/// <summary>
	/// The buy-press subscription lasts only while the component is enabled; OnDisable removes it.
	/// </summary>
	void OnEnable()
	{
		CharacterClothItem.OnBuyPress += CharacterClothItem_OnBuyPress;
	}
	
	void OnDisable()
	{
		CharacterClothItem.OnBuyPress -= CharacterClothItem_OnBuyPress;
	}

	/// <summary>
	/// Opens the buy popup for the pressed item and passes the callback on, so the popup can report
	/// the chosen currency. Nothing happens when no popup is assigned.
	/// </summary>
	void CharacterClothItem_OnBuyPress (Item Item, Action<CurrencyType> callbeck)
	{
		if (DojoBuyPopUp)
		{
			DojoBuyPopUp.gameObject.SetActive(true);
			DojoBuyPopUp.Show(Item,callbeck);
		}
	}
	
	#region OVERRIDE
	protected override void ReadParameter() {
		base.ReadParameter();
		
		if (TutorialGroup) {
			TutorialGroup.SetActive(Parameter.IsTutorialMode);
		}

		if (TutorialCap) {
			TutorialCap.SetActive(Parameter.IsTutorialMode);
		}
		
		// Resets to the character panel as the starting state, whatever earlier toggles left
		// behind.
		_isCharactersPanelActiveted = true;
		ShowCharactersPanel();

		if (isAppearanceOn != null) {
			isAppearanceOn();
		}
		
		// Paired with the removal in OnDestroy.
		Customisation.I.OnSetCharacter += OnSetCharacter;

		
		// The flag was just set to true, so ToAppearance flips it to false and opens the
		// appearance panel. For example, SectionAutoShop 12 leads to ShowCustomPanel(12).
		if (Parameter.SectionAutoShop > 0) {
			ToAppearance(Parameter.SectionAutoShop);
		}
	}
	
	/// <summary>
	/// Instantiates the downline prefab once under DownlineContainer and resets its local transform
	/// to origin, unit scale and no rotation. Returns early if the widget already exists or if the
	/// prefab or container is unassigned.
	/// </summary>
	void CreateDownline()
	{
		if (_downlineWidget || !DownlinePref || !DownlineContainer)
			return;
		
		_downlineWidget = Instantiate(DownlinePref) as DownlineGameMenuWidget;
		
		if (_downlineWidget) {
			_downlineWidget.transform.parent = DownlineContainer;
			_downlineWidget.transform.localPosition = Vector3.zero;
			_downlineWidget.transform.localScale = Vector3.one;
			_downlineWidget.transform.localRotation = Quaternion.identity;
		}
	}
	
	void Update()
	{
		// Each frame, a sibling named WindowSelectCharacter is hidden whenever it exists.
		if (transform.parent.FindChild("WindowSelectCharacter")) {
			var g = transform.parent.FindChild("WindowSelectCharacter").GetComponent<Transform>().gameObject;
			g.SetActive(false);
		}
	}

	void OnDestroy() {

		Customisation.I.OnSetCharacter -= OnSetCharacter;
		if (_character != null) {
			_character.OnLevel -= OnLevelUpHandler;
		}
	}
	
	/// <summary>
	/// Moves the level-up subscription from the old character to the new one, so only the current
	/// character triggers OnLevelUpHandler. The character must be non-null because it is
	/// dereferenced straight away.
	/// </summary>
	void OnSetCharacter(Character character)
	{
		if (_character != null) {
			_character.OnLevel -= OnLevelUpHandler;
		}
		
		_character = character;
		_character.OnLevel += OnLevelUpHandler;
		
		if (CharacterWidget) {
			CharacterWidget.Parameter = new CharacterWidgetArg(_character);
		}
		
		if (ModelWidget) {
			ModelWidget.Parameter = new CharacterModelWidgetArg(_character);
		}

		if (UnlockedCharacterGroupPanel)
		{
			// Sends a clone at the same level with the avatar and aura indices each one higher.
			// For example, AvatarIndex 2 and AuraIndex 0 give a clone with 3 and 1.
			UnlockedCharacterGroupPanel.Parameter = new UnlockedCharacterUIManagerArg(_character.Clone(_character.Level, _character.AvatarIndex + 1, _character.AuraIndex + 1));
		}
		
		// The downline widget is created on the first character and gets GoBack as its back
		// action.
		CreateDownline();
		if (_downlineWidget) {
			_downlineWidget.Parameter = new DownlineGameMenuWidgetArg(character, GoBack);
		}
	}
	
	void OnLevelUpHandler()
	{
		// Shows the level one above Level.Number; for example, Number 4 opens the window with 5.
		WindowsManager.ShowWindow<WindowLevelUp>(new WindowLevelUpArg(_character.Type, (int)_character.Level.Number + 1, true));
	}

	/// <summary>
	/// The argument decides where to return; the window hides even when there is no parameter.
	/// </summary>
	public void GoBack() {
		if (Parameter != null) {
			Parameter.GoBackToMainMenu();
		}
		Hide();
	}
	
	public void GoHome() {
		if (Parameter != null) {
			Parameter.GoBackToHome();
		}
		Hide();
	}
	
	
	public override void Show ()
	{
		
		// While a tutorial is active, every box collider under the character panel is disabled so
		// input is blocked; otherwise they are enabled again.
		Collider[] arr = characterParentPanel.GetComponentsInChildren<BoxCollider>();
		foreach (Collider collider in arr) {
			collider.enabled = !TutorialsManager.I.IsActivated;
		}

		base.Show ();

		// Started after base.Show, because a coroutine runs only while this object is active.
		if (_startAutoCheckPanel)
		{
			_startAutoCheckPanel = false;
			StartCoroutine("AutoCheckPanel");
		}
	}

	void Start()
	{

		// Uses the language's TrueType font when one is configured; otherwise it falls back to the
		// bitmap font.
		if (LocalizationManager.isTrueTypeFont && LocalizationManager.langNode.trueTypeFont != null)
			appearanceButtonText.trueTypeFont = LocalizationManager.langNode.trueTypeFont;
		else   
			appearanceButtonText.bitmapFont = LocalizationManager.langNode.mainFont;

		// In tutorial mode the character colliders are disabled, and the current tutorial either
		// moves to its next step or starts.
		if (Parameter != null && Parameter.IsTutorialMode) {
			Collider[] arr = characterParentPanel.GetComponentsInChildren<BoxCollider>();
			foreach (Collider collider in arr) {
				collider.enabled = false;
			}
			
			if (TutorialsManager.I.CurrentlyTutorial.IsStarted) {
				TutorialsManager.I.CurrentlyTutorial.Next();
			} else {
				TutorialsManager.I.CurrentlyTutorial.Start();
			}
		}
			
		// Selects the crewman of the chosen type, then also calls OnSetCharacter directly with the
		// resulting character.
		Customisation.I.SetCharacter(Team.I.GetCrewman(CharactersFactory.SelectedType));
		OnSetCharacter(Customisation.I.Character);
	}
	
	public void BuyLevel() {
		if (Parameter != null) {
			// Asks for just enough experience to pass the level cap. For example, ExperienceMax
			// 100 and Experience 70 request 31.
			Parameter.BuyExperience((int)(_character.Level.ExperienceMax - _character.Experience.Value + 1));
		}
	}
	#endregion OVERRIDE

	
	#region INPUT
	/// <summary>
	/// Each call flips the panel flag, so two calls return to the same panel. Any items being tried
	/// on are cancelled first.
	/// </summary>
	public void ToAppearance(int sectionAutoShop = 0) {
		_isCharactersPanelActiveted = !_isCharactersPanelActiveted;
		if (_character != null) {
			_character.CancelTry();
		}
		
		if (_isCharactersPanelActiveted) {
			ShowCharactersPanel(sectionAutoShop);
		} else {
			ShowCustomPanel(sectionAutoShop);
		}
		
		if (Parameter != null && Parameter.IsTutorialMode) {
			// Only tutorial "7" is completed and advanced by this toggle.
			if (TutorialsManager.I.CurrentlyTutorial.Id == "7") {
				TutorialsManager.I.CurrentlyTutorial.CurrentlyStep.Done();
				TutorialsManager.I.CurrentlyTutorial.Next();
			}
		}

		if (isAppearanceTo != null)
			isAppearanceTo(sectionAutoShop);
	}
	#endregion INPUT
	
	
	#region METHODS
	/// <summary>
	/// sectionAutoShop is accepted but not used here.
	/// </summary>
	void ShowCharactersPanel(int sectionAutoShop = 0) {
		characterParentPanel.gameObject.SetActive(true);
		UnlockedCharacterGroupPanel.gameObject.SetActive(false);
		appearanceButtonText.text = LocalizationManager.Text("button.appearance");
	}
	
	void ShowCustomPanel(int sectionAutoShop = 0) {
		characterParentPanel.gameObject.SetActive(false);
		// A positive section id is looked up in ItemsManager to get its item type, and the tab
		// opens on the next Show.
		UnlockedCharacterGroupPanel.gameObject.SetActive(true);
		if (sectionAutoShop > 0) {
			_itemTypeAutoOpen = ItemsManager.I.Items.Get(sectionAutoShop).Type;
			_startAutoCheckPanel = true;


		}
		appearanceButtonText.text = LocalizationManager.Text("button.characters");
	}

	/// <summary>
	/// Waits half a second, then clicks the button for the stored type. Skin maps to the rating
	/// button, and any other type does nothing.
	/// </summary>
	IEnumerator AutoCheckPanel()
	{
		yield return new WaitForSeconds(0.5f);

		if (_itemTypeAutoOpen == ItemType.Glass)
		{
			UnlockedCharacterGroupPanel.ButtonController.OnClickGlasses();
			yield break;
		}

		if (_itemTypeAutoOpen == ItemType.Glove)
		{
			UnlockedCharacterGroupPanel.ButtonController.OnClickGloves();
			yield break;
		}

		if (_itemTypeAutoOpen == ItemType.Hat)
		{
			UnlockedCharacterGroupPanel.ButtonController.OnClickHats();
			yield break;
		}

		if (_itemTypeAutoOpen == ItemType.Skin)
		{
			UnlockedCharacterGroupPanel.ButtonController.OnClickRating();
			yield break;
		}
	}
	#endregion METHODS
}
