/*
 * Contracts for the arguments each UI window receives. Apart from IWindowReposition, every
 * interface here extends IParameter, directly or through a base. A window reads display state from
 * its argument and calls the argument's action methods, such as Fight, Register or Buy. Results
 * come back in one of three ways: as return values, through callback parameters, or through events
 * the window subscribes to. Several matching windows also expose a settable Hide action that the
 * owner can fill in after creating the argument.
 */
using System;
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight;
using CharacterType = com.VelteRel.Games.TribalFight.CharacterType;
using DirectionType = com.VelteRel.Games.TribalFight.DirectionType;
using RatingType = com.VelteRel.Games.TribalFight.RatingType;
using ItemType = com.VelteRel.Games.TribalFight.ItemType;
using CurrencyType = com.VelteRel.CurrencyType;
using FriendAvailabilityStatus = com.VelteRel.FriendAvailabilityStatus;
using Friend = com.VelteRel.Friends.Data.Friend;
using FriendState = com.VelteRel.Friends.Data.FriendState;
using BoostData = com.VelteRel.Games.TribalFight.Boosts.BoostData;
using IInBoxMessage = com.VelteRel.Games.TribalFight.InBox.IInBoxMessage;
using Character = com.VelteRel.Games.TribalFight.Data.Characters.Character;
using MatchingStatus = com.VelteRel.Matching.MatchingStatus;
using Rating = com.VelteRel.Games.TribalFight.Ratings.Data.Rating;
using PurchaseModel = com.VelteRel.IAP.PurchaseModel;

/// <summary>
/// Members come in You and Opponent pairs of matching types: rating, health and silver are ints,
/// while attack, spell and combo are floats.
/// </summary>
public interface IWindowAsynMatchingArg : IParameter {
	CharacterType YouCharacter { get; }
	CharacterType OpponentCharacter { get; }
	string YouNickname { get; }
	string OpponentNickname { get; }
	int YouRating { get; }
	int OpponentRating { get; }
	int YouHealth { get; }
	int OpponentHealth { get; }
	float YouAttack { get; }
	float OpponentAttack { get; }
	float YouSpell { get; }
	float OpponentSpell { get; }
	float YouCombo { get; }
	float OpponentCombo { get; }
	int YouSilverAccount { get; }
	int OpponentSilveAccount { get; }
	int Bet { get; }
	void Reroll();
	void Fight();
	int RerollCost { get; }
	/// <summary>
	/// Returns a bool that a caller can test before Reroll or Fight; nothing in this contract ties
	/// the check to either call, and RerollCost is exposed separately.
	/// </summary>
	bool CheckCurrency();
}

public interface IWindowAuthorizationArg : IParameter {
	/// <summary>
	/// Authorize takes a completion callback while FBAuthorize takes none, so only Authorize lets
	/// the caller continue once it has finished.
	/// </summary>
	void Authorize(Action callback);
	void FBAuthorize();
	bool IsShowButton { get; }
}

/// <summary>
/// Has the same members as IWindowBattleResultArg except Share and Dojo; the two are not related by
/// inheritance, so code written against one cannot accept the other.
/// </summary>
public interface IWindowBattleDrawArg : IParameter {
	DirectionType YourDirection { get; }
	bool IsWin { get; }
	string WinnersName { get; }
	string LoserName { get; }
	float Award { get; }
	CurrencyType AwardType { get; }
	void Home();
	PlayerWidgetArg PlayerLeftArg { get; }
	PlayerWidgetArg PlayerRightArg { get; }
}

public interface IWindowBattleResultArg : IParameter {
	DirectionType YourDirection { get; }
	bool IsWin { get; }
	string WinnersName { get; }
	string LoserName { get; }
	float Award { get; }
	CurrencyType AwardType { get; }
	void Home();
	void Share();
	void Dojo();
	PlayerWidgetArg PlayerLeftArg { get; }
	PlayerWidgetArg PlayerRightArg { get; }
}

public interface IWindowBoostFreePointsArg : IParameter {
	bool IsFree { get; }
	/// <summary>
	/// Add reports success as a bool while Remove returns nothing; Count and the int indexer allow
	/// a loop over indexes 0 to Count-1.
	/// </summary>
	bool Add(BoostData boostData);
	void Remove(BoostData boostData);
	int Points { get; }
	int Count { get; }
	BoostData this[int index] { get; }
}

public interface IWindowBoostWidgetArg : IParameter {
	int Size { get; }
	void Select();
	void Unselect();
	bool IsSelected { get; }
}

public interface IWindowChangeNicknameArg : IParameter {
	void SetNickname(string nickname, Action callback);
}

public interface IWindowChooseSocialArg : IParameter {
	void VK();
	void FB();
}

public interface IWindowCongratulationsArg : IParameter {
	CharacterType CharacterType { get; }
	string Message { get; }
	string Notice { get; }
}

public interface IWindowDeleteFriendArg : IParameter {
	Friend Friend { get; }
	void Delete();
	void Cancel();
}

/// <summary>
/// Declares no members of its own; it joins the yes/no dialog contract with IParameter so the same
/// object can travel as a window argument.
/// </summary>
public interface IWindowDialogArg : com.VelteRel.Dialogs.IYesNoDialogArg, IParameter {
}

public interface IWindowDojoArg : IParameter {
	event Action OnSelected;
	CharacterType CharacterType { get; }
	void GoBackToMainMenu();
	void GoBackToHome();
	bool IsTutorialMode { get; }
	int SectionAutoShop { get; }
	void BuyExperience(int exp);
}

public interface IWindowDragonDialogArg : IParameter {
	int ladder { get; }
	int chapter { get; }
}

public interface IWindowEnterNameArg : IParameter {
	void SendName(string nick);
}

public interface IWindowEnterRegistrationNameArg : IParameter {
	void Register(string nick);
}

public interface IWindowExchangeArg : IParameter {
	void ToExchange();
	void OpenShop();
	void OpenTheExchange();
	void SetSilverInExchang(int silver);
	float Rate { get; }
	int SilverInExchange { get; }
	int GoldAfterExchange { get; }
	int SilverRate { get; }
	int GoldRate { get; }
	void Close();
	void SetMinAmountSilverInExchange(int value);
}

/// <summary>
/// Each friend widget variant inherits Id, Nickname, State, MainScreen and AvailabilityStatus from
/// IWindowFriendWidgetArg and adds only its own buttons; listing IParameter again changes nothing,
/// because the base already extends it.
/// </summary>
public interface IWindowFoundFriendWidgetArg : IWindowFriendWidgetArg, IParameter {
	void Add();
	void Remove();
}

public interface IWindowFriendApprovedWidgetArg : IWindowFriendWidgetArg, IParameter {
	void Play();
	void Remove();
}

public interface IWindowFriendRequestWidgetArg : IWindowFriendWidgetArg, IParameter {
	void Accept();
	void Decline();
}

public interface IWindowFriendWidgetArg : IParameter {
	string Id { get; }
	string Nickname { get; }
	FriendState State { get; }
	MainScreen MainScreen { get; }
	FriendAvailabilityStatus AvailabilityStatus { get; }
}

public interface IWindowFriendsArg : IParameter {
	void GetFriendshipList();
	/// <summary>
	/// The search result arrives through a callback that receives one Friend, not as a return
	/// value; GetFriends below returns an array filtered by FriendState.
	/// </summary>
	void SearchForFriends(string username, Action<Friend> callback);
	Friend[] GetFriends(FriendState state);
	MainScreen MainScreen { get; }
	void Close();
}

public interface IWindowHintPanelArg : IParameter {
	string Experience { get; }
	string Description { get; }
}

public interface IWindowInBoxArg : IParameter {
	event Action OnChanged;
	/// <summary>
	/// Revenges, BrutalTopRewards and BestGearsRewards are arrays, but Rewards is a single message;
	/// HasMessage checks for a message by its string id.
	/// </summary>
	IInBoxMessage[] Revenges { get; }
	IInBoxMessage[] BrutalTopRewards { get; }
	IInBoxMessage[] BestGearsRewards { get; }
	IInBoxMessage Rewards { get; }
	bool HasMessage(string messageId);
	void Subscribe();
	void Unsubscribe();
	bool IsTutorialMode { get; }
}

public interface IWindowInternetCheckArg : IParameter {
	void Play();
	void Close();
	float PingTime { get; }
	bool IsPingComplite { get; }
}

public interface IWindowLevelUpArg : IParameter {
	void Close();
	void Dojo();
	/// <summary>
	/// C# is case-sensitive, so the dojo property and the Dojo method are distinct members, as are
	/// level and any Level.
	/// </summary>
	bool dojo { get; }
	CharacterType Characters { get; }
	int level { get; }
}

public interface IWindowLevelUpCharacterArg : IParameter {
	Character Character { get; }
	void OnClick();
	void Customise();
	bool IsTutorialMode { get; }
}

public interface IWindowMapsArg : IParameter {
	void Close();
}

public interface IWindowMatchingArg : IParameter {
	void EnterMatching();
	void Cancel();
	MatchingStatus Status { get; }
	int Bet { get; }
	/// <summary>
	/// Hide is a settable Action here and in the bet and friend matching arguments, so whoever owns
	/// the window can assign the closing behaviour after the argument is built.
	/// </summary>
	Action Hide { get; set; }
}

/// <summary>
/// Also inherits IBiddingArg; OnChangedBet carries the new bet as an int, and SetMinBet is a
/// separate call from SetBid.
/// </summary>
public interface IWindowMatchingBetArg : IBiddingArg, IParameter {
	event Action<int> OnChangedBet;
	void ApproveBet();
	void DisproveBet();
	void OfferOtherBet();
	void SetBid(int betValue);
	bool Check();
	string OpponentId { get; }
	Action Hide { get; set; }
	void SetMinBet(int bet);
}

public interface IWindowMatchingFriendInArg : IParameter {
	void Accept();
	void Decline();
	string FriendId { get; }
	Action Hide { get; set; }
}

public interface IWindowMatchingFriendOutArg : IParameter {
	string FriendId { get; }
	void Decline();
	Action Hide { get; set; }
}

/// <summary>
/// Declares no members of its own; it joins the message dialog contract with IParameter.
/// </summary>
public interface IWindowMessageArg : com.VelteRel.Dialogs.IMessageDialogArg, IParameter {
}

public interface IWindowNewEnemyArg : IParameter {
	CharacterType CharacterType { get; }
}

public interface IWindowNoMoney : IParameter {
	string Msg { get; }
	CurrencyType currencyType { get; }
	void Close();
}

public interface IWindowPendingFriendWidgetArg : IWindowFriendWidgetArg, IParameter {
	void Remove();
}

public interface IWindowPopupCharacterArg : IParameter {
	UnityEngine.GameObject Container { get; }
	CharacterType CharacterType { get; }
	void Hide();
}

public interface IWindowPopupItemArg : IParameter {
	bool HidePrice { get; }
	UnityEngine.GameObject Container { get; }
	int ItemId { get; }
	ItemType ItemType { get; }
	string ItemName { get; }
	string ItemIcon { get; }
	/// <summary>
	/// Silver and gold prices are separate ints, and HidePrice is a flag exposed beside them.
	/// </summary>
	int ItemPriceSilver { get; }
	int ItemPriceGold { get; }
	int Power { get; }
	int Health { get; }
	void Hide();
}

public interface IWindowRankingsArg : IParameter {
	Rating[] Ranks { get; }
	bool IsGlobal { get; }
	RatingType Type { get; }
	void Hide();
}

public interface IWindowRegistrationArg : IParameter {
	/// <summary>
	/// SetData takes both pass and confirmPass; Register then reports through an Action&lt;string,
	/// int&gt; callback instead of returning a value.
	/// </summary>
	void SetData(string nickname, string email, string pass, string confirmPass);
	void Register(Action<string, int> action);
	bool IsShowButton { get; }
}

/// <summary>
/// Does not extend IParameter. Both methods take the window list with a start depth and a depth
/// step, and the second also positions the modal background Transform against that list.
/// </summary>
public interface IWindowReposition {
	void RepositionWindows(List<UiWindow> windows, int startdepth, int depthStep);
	void RepositionModalWindowBackground(UnityEngine.Transform modalWindowBackground, List<UiWindow> windows, int startdepth, int depthStep);
}

public interface IWindowResultAsyncArg : IParameter {
	bool IsWin { get; }
	string WinnersName { get; }
	string LoserName { get; }
	void Home();
	void NextOrReplay();
	void Share();
	void Dojo();
	void ToMainScreen();
	PlayerWidgetArg PlayerLeftArg { get; }
	PlayerWidgetArg PlayerRightArg { get; }
	bool IsTutorialMode { get; }
}

public interface IWindowScrollArg : IParameter {
	void UpdateData();
	void Close();
	int scrollCount { get; }
	bool IsCollected { get; }
	bool IsTutorialMode { get; }
}

public interface IWindowSelectCharacterArg : IParameter {
	event Action OnSelected;
	void Select(CharacterType characterType);
	int SectionAutoShop { get; }
	CharacterType CharacterType { get; }
	void ToBattle();
	void GotoBack();
	void GotoHome();
	/// <summary>
	/// The default of 0 comes from the interface only when the call goes through
	/// IWindowSelectCharacterArg; a call made on an implementing class's own type uses that class's
	/// declared default, or requires the argument if none is declared.
	/// </summary>
	void OpenDojo(int sectionAutoShop = 0);
	bool IsTutorialMode { get; }
	bool IsDisableButtons { get; }
}

public interface IWindowSelectCharacterWidgetArg : IParameter {
	void Select();
	void Unselect();
	void Enable();
	void Disable();
	bool IsSelected { get; }
	bool IsEnabled { get; }
	bool IsTutorialMode { get; }
}

public interface IWindowSelectOpponentArg : IParameter {
	void StartFriends();
	void StartRandom();
	void Close();
}

public interface IWindowShopArg : IParameter {
	PurchaseModel Purchase { get; }
	CurrencyType currencyType { get; }
	void Close();
}

public interface IWindowSilverOrGoldArg : IParameter {
	void Start(CurrencyType currencyType);
	void Close();
}

public interface IWindowTrainingResultArg : IParameter {
	bool IsWin { get; }
	string WinnersName { get; }
	string LoserName { get; }
	void Home();
	void NextOrReplay();
	void Share();
	void Dojo();
	void ToMainScreen();
	bool IsNeedVictory { get; }
	PlayerWidgetArg PlayerLeftArg { get; }
	PlayerWidgetArg PlayerRightArg { get; }
	bool IsTutorialMode { get; }
}

public interface IWindowTraningArg : IParameter {
	void Start();
	void Close();
	/// <summary>
	/// Both player parameters are typed as the class WindowsMatchingPlayerWidgetArg, not the
	/// IWindowsMatchingPlayerWidgetArg interface declared further down.
	/// </summary>
	WindowsMatchingPlayerWidgetArg PlayerLeftParameter { get; }
	WindowsMatchingPlayerWidgetArg PlayerRightParameter { get; }
}

public interface IWindowTutorialArg : IParameter {
	void Close();
	UnityEngine.Texture Picture { get; }
}

public interface IWindowUnlockCharacterArg : IParameter {
	event Action OnBoughtCharacter;
	event Action OnBoughtCharacterFaild;
	void Cancel();
	/// <summary>
	/// Buy returns void; among this interface's members, only the two events above can carry
	/// whether the purchase succeeded.
	/// </summary>
	void Buy();
	CharacterType CharacterType { get; }
	CharacterType CharacterCheckerType { get; }
	CharacterContainer CharacterContainer { get; }
	CurrencyType Currency { get; }
	int Price { get; }
}

public interface IWindowUpgradeCharacterArg : IParameter {
	void CancelUpgrade();
	void UpgradeAvatarHandler();
	void Close();
	bool IsTutorialMode { get; }
}

/// <summary>
/// Declares no members, so any IParameter implementer that also names this interface can be passed
/// to the wait window.
/// </summary>
public interface IWindowWaitArg : IParameter {
}

public interface IWindowWaitingArg : IParameter {
	void Close();
}

public interface IWindowsMatchingPlayerWidgetArg : IParameter {
	/// <summary>
	/// Declared as a void method despite its Is prefix, so callers invoke it rather than read a
	/// value from it.
	/// </summary>
	void IsFindedOpponent();
	MatchingStatus Status { get; }
	string UserName { get; }
	int Bet { get; }
	bool IsMine { get; }
}

public interface IWindowsPlayerBetWidgetArg : IParameter {
	void ApproveBet();
	bool IsReady { get; }
	bool IsOppReady { get; }
	bool IsBidding { get; }
	bool IsButtonEnabled { get; }
	string UserName { get; }
	CharacterType CharacterType { get; }
	string ZombieHeadIconName { get; }
}
