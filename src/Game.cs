using UnityEngine;
using System.Collections;
using System;
using MiniJSON;

using com.VelteRel;
using com.VelteRel.IAP;
using com.VelteRel.Games.TribalFight;
using Talnorio;
using com.VelteRel.Matching;
using com.VelteRel.Configuration;
using com.VelteRel.Friends;
using com.VelteRel.Notification;
using com.VelteRel.Notification.Handler;
using com.VelteRel.Games.TribalFight.Profile;
using com.VelteRel.Games.TribalFight.WebTools;
using com.VelteRel.Games.TribalFight.Items;
using com.VelteRel.Games.TribalFight.Ladder;
using com.VelteRel.Games.TribalFight.Data.Aura;
using com.VelteRel.Games.TribalFight.AI.Probability;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Data.Characters;
using com.VelteRel.Games.TribalFight.Levels;
using com.VelteRel.Games.TribalFight.Avatars;
using com.VelteRel.Games.TribalFight.Customisation;
using com.VelteRel.Games.TribalFight.Money;
using com.VelteRel.Games.TribalFight.Single;
using com.VelteRel.Games.TribalFight.Awards;
using com.VelteRel.Games.TribalFight.Tutorials;
using com.VelteRel.Games.TribalFight.InBox;
using com.VelteRel.Error;
using com.VelteRel.Error.Handler;
using com.VelteRel.Dialogs;

using Holoville.HOTween;
using com.VelteRel.Games.TribalFight.GameSession;
using com.VelteRel.Games.TribalFight.Ratings;
using System.Collections.Generic;

using com.VelteRel.Games.TribalFight.AsynchPvP;
using com.VelteRel.Games.TribalFight.Saver;


public class Game : MonoBehaviour
{
    public static event Action OnFacebookIsInit;

    public const string GameId = "2";
    public static bool IsOfflineMode = false;

    public static GameState State;
    public static Profile Profile;
    public static PlayerLocalDate PlayerLocalDate;
    public static Matching Matching;
    public static Configurations Configurations;
    public static Friends Friends;
    public static Notifications Notifications;
    public static PurchaseModel Purchase;
    public static WebTools WebTools;
    public static BSGameCenterManager GameCenter;
    public static ProbabilitySettings ProbabilitySettings;


    public static NetworkHelper NetworkHelper;


    public static int CurentModelId = 0; 

    public static CharacterType NewCharacter;

    public static int lastLevel;

    static Game _main;
    static bool _isInited;

    void Awake()
    {
        Application.targetFrameRate = 30;

        if (_isInited)
        {
            if (_main != this)
                Destroy(this);
            return;
        }

        _isInited = true;

        _main = this;
        DontDestroyOnLoad(this);

        HOTween.Init();

        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        try
        {
            SocialManager.sharedInstance.InitSocialByIndex(SocialIndex.S_Facebook);
            SocialManager.sharedInstance.GetSocialByIndex(SocialIndex.S_Facebook).Init();
            SocialManager.sharedInstance.GetSocialByIndex(SocialIndex.S_Facebook).OnInit += obj =>
            {
                if (OnFacebookIsInit != null)
                    OnFacebookIsInit();
            };
        }
        catch
        {
            Debug.Log("NO FB INIT");
        }
        

        SaveManager.I.Init(new PlayerPrefsSaver(), new PlayerPrefsSaver());

        var textAsset = (TextAsset)Resources.Load("Configurations/ProbabilityAi", typeof(TextAsset));
        ProbabilityConfig.I.Read(textAsset.text);

        textAsset = (TextAsset)Resources.Load("Configurations/Items", typeof(TextAsset));
        ItemsManager.I.Items.Read(textAsset.text);

        textAsset = (TextAsset)Resources.Load("Configurations/Levels", typeof(TextAsset));
        LevelsConfig.I.Read(textAsset.text);

        textAsset = (TextAsset)Resources.Load("Configurations/Avatars", typeof(TextAsset));
        AvatarsConfig.I.Read(textAsset.text);

        textAsset = (TextAsset)Resources.Load("Configurations/Characters", typeof(TextAsset));
        Team.I.Read(textAsset.text);

        CharactersFactory.SelectedType = Team.I.CurrentCharacter.Type;
        textAsset = (TextAsset)Resources.Load("Configurations/Aura", typeof(TextAsset));
        AuraConfig.I.Read(textAsset.text);

        textAsset = (TextAsset)Resources.Load("Configurations/Single", typeof(TextAsset));
        BooksConfig.I.Read(textAsset.text);

        textAsset = (TextAsset)Resources.Load("Configurations/SequenceKeys", typeof(TextAsset));
        SequenceKeysConfig.I.Read(textAsset.text);

        textAsset = (TextAsset)Resources.Load("Configurations/Combos", typeof(TextAsset));
        CombosConfig.I.Read(textAsset.text);

        textAsset = (TextAsset)Resources.Load("Configurations/ActionAnimationRelations", typeof(TextAsset));
        ActionAnimationRelationsConfig.I.Read(textAsset.text);

        textAsset = (TextAsset)Resources.Load("Configurations/Damages", typeof(TextAsset));
        com.VelteRel.Games.TribalFight.Data.Damages.DamagesConfig.I.Read(textAsset.text);

        textAsset = (TextAsset)Resources.Load("Configurations/Keys", typeof(TextAsset));
        KeysConfig.I.Read(textAsset.text);

        textAsset = (TextAsset)Resources.Load("Configurations/Impacts", typeof(TextAsset));
        com.VelteRel.Games.TribalFight.Data.Impacts.ImpactsConfig.I.Read(textAsset.text);

        textAsset = (TextAsset)Resources.Load("Configurations/ActionDuration", typeof(TextAsset));
        com.VelteRel.Games.TribalFight.Actions.ActionDurationConfig.I.Read(textAsset.text);

        textAsset = (TextAsset)Resources.Load("Configurations/KeysCoefficient", typeof(TextAsset));
        KeysProbabilityManager.I.Coefficients.Read(textAsset.text);

        textAsset = (TextAsset)Resources.Load("Configurations/StateActionsRelations", typeof(TextAsset));
        StateActionRelationsConfig.I.Read(textAsset.text);

        textAsset = (TextAsset)Resources.Load("Configurations/ComboCharacterRelations", typeof(TextAsset));
        ComboCharactersRelationsConfig.I.Read(textAsset.text);

        textAsset = (TextAsset)Resources.Load("Configurations/AnimationsWithOffsetBackward", typeof(TextAsset));
        AnimationsWithOffsetBackward.I.Read(textAsset.text);

        ItemsManager.I.SetWebController(UnityWebController.WebController);
        AsynchPvPManager.I.SetWebController(UnityWebController.WebController);
        RatingsManager.I.Init(UnityWebController.WebController);
        Customisation.I.Init(UnityWebController.WebController);
        MoneyManager.I.Init(UnityWebController.WebController);
        SingleManager.I.Init(UnityWebController.WebController);
        AwardsManager.I.Init(UnityWebController.WebController);
        TutorialsManager.I.Init(UnityWebController.WebController);
        InBoxManager.I.Init(UnityWebController.WebController);
        GameSession.I.Init(UnityWebController.WebController);

        Profile = new Profile(UnityWebController.WebController);
        Matching = new Matching(UnityWebController.WebController);
        Configurations = new Configurations(UnityWebController.WebController);
        Friends = new Friends(UnityWebController.WebController);
        WebTools = new WebTools(UnityWebController.WebController);
        Notifications = new Notifications(90, UnityWebController.WebController);
        _notificationHandler = new NEFriendBattleBetHandler(Matching.Data.BiddingState, new NEFriendBattleInvitationHandler());
        Notifications.OnGotNotifications += OnGotNotificationsHandler;
        var purchaseDAO = new PurchaseDAO(UnityWebController.WebController);
        var bufferingTransaction = new BufferingTransactions ();
        #if UNITY_ANDROID
        var aplPP = new AndroidPurchasePrime ();
        Purchase = new PurchaseModel (aplPP, bufferingTransaction, purchaseDAO, "google");
        #endif
        ProbabilitySettings = new ProbabilitySettings();
        ProbabilitySettings.CurrentlyProbabilitySettings = ProbabilitySettings.GetProbabilitySettings(ProbabilitySettingsType.Blocking);

        NetworkHelper = gameObject.AddComponent<NetworkHelper>();
        NetworkHelper.Init();

        PlayerLocalDate = new PlayerLocalDate();

        AnimationSystem.EffectsManager.Init();
        AnimationSystem.SoundManager.Init();
        AnimationSystem.AnimationManager.Init();
        DevToDevManager.Init();
        ItemPrefabsManager.Init();
        SkinWorkManager.Init();

        foreach (Character character in Team.I)
        {
            character.SetItems(ItemsManager.I.Items.Get(true));
            character.SetAvatars(AvatarsConfig.I[character.Type]);

            character.SetAuraes(AuraConfig.I[character.Type]);
            character.SetLevels(LevelsConfig.I[character.Type]);
        }

        Friends.Data.GetFriends(com.VelteRel.Friends.Data.FriendState.approved);

        IErrorHandler errorHandler = new EHCore();
        errorHandler = new AsyncPvPErrorsHandler(errorHandler);
        errorHandler = new UserErrorsHandler(errorHandler);
        errorHandler = new GameErrorsHandler(errorHandler);
        errorHandler = new SystemErrorsHandler(errorHandler);

        ErrorsManager.SetErrorHandler(errorHandler);
        ErrorsManager.OnErrorEvent += OnErrorEventHandler;

        DontDestroyOnLoad(this);
    }

    void OnErrorEventHandler(object sender, ErrorEventArgs args)
    {
        DialogManager.ShowDialog(new WindowMessageArg(args.Message) { ActionOk = args.Action });
    }

    public void ErrorDialog(string msg)
    {
        DialogManager.ShowDialog(new WindowMessageArg(msg));
    }

    void Start()
    {
        StartCoroutine(SendPing());
    }

    IEnumerator SendPing()
    {
        yield return new WaitForSeconds(60);
        
        SubscribePing();
        WebTools.GetPing();
    }

    void OnPingError(com.VelteRel.Web.WebError error)
    {
        ErrorDialog(LocalizationManager.Text("error.ping"));

        UnsubscribePing();
        StartCoroutine(SendPing());
    }

    void OnPing(int ping)
    {
        UnsubscribePing();
        StartCoroutine(SendPing());
    }

    private void SubscribePing()
    {
        WebTools.OnPing += OnPing;
        WebTools.OnPingFaild += OnPingError;
    }

    private void UnsubscribePing()
    {
        WebTools.OnPing -= OnPing;
        WebTools.OnPingFaild -= OnPingError;
    }

    bool needUpdatePing = true;

    void Update()
    {
        if (Matching != null)
            Matching.UpdateValueExtrapolator(Time.deltaTime);

        if (Notifications != null)
            Notifications.UpdateValueExtrapolator(Time.deltaTime);
    }

    static void ShowDialog(Action onOpenShop, MainScreen mainScreen, string message, bool hideAllWindows, bool showMenuIfNo)
    {
        if (mainScreen)
        {
            if (hideAllWindows) WindowsManager.HideAllWindows();
            DialogManager.ShowDialog(new WindowDialogArg(message, mainScreen)
            {
                ActionYes =
                    () =>
                    {
                        mainScreen.ShowMenu(false);
                        if (onOpenShop != null)
                            onOpenShop();
                    },
                ActionNo =
                    () =>
                    {
                        if (showMenuIfNo)
                            mainScreen.ShowMenu(true);
                    }
            });
        }

    }

    static INotificationEventHandler _notificationHandler;

    /// <summary>
    /// Hands the queued events to the handler chain, oldest first, removing each once handled.
    /// </summary>
    static void OnGotNotificationsHandler()
    {
        while (Notifications.Data.Count > 0)
        {
            var notificationEvent = Notifications.Data[0];
            _notificationHandler.Handle(notificationEvent);
            Notifications.Data.Remove(notificationEvent);
        }
    }

    /// <summary>
    /// After a sign-in: the bets and the friend list that the friend battle's windows read, then
    /// the notification poll, reset so that a sign-in after a logout polls again.
    /// </summary>
    public static void LoadOnlineData()
    {
        Configurations.GetBetConfiguration();
        Friends.OnGotFriendshipList += OnGotFriendshipListHandler;
        Friends.GetFriendshipList();
    }

    static void OnGotFriendshipListHandler()
    {
        Friends.OnGotFriendshipList -= OnGotFriendshipListHandler;
        Notifications.Reset();
        Notifications.Send();
    }

    static Action _onCompleteLoadProfile;

    public static void LoadProfileData(Action onCompleteLoadAccount)
    {
        _onCompleteLoadProfile = null;

        _onCompleteLoadProfile = onCompleteLoadAccount;
        Profile.OnData += OnDataHandler;
        Profile.GetData();
    }

    static void OnDataHandler()
    {
        Profile.OnData -= OnDataHandler;

        SetDataFromProfile();

        com.VelteRel.Games.TribalFight.Scroll.ScrollManager.I.OnCollected += DevToDevManager.OnScrollCollected;

        if (_onCompleteLoadProfile != null)
            _onCompleteLoadProfile();
    }

    static void SetDataFromProfile()
    {
        SingleManager.I.OnProgress += OnProgressHandler;
        SingleManager.I.GetProgress();
    }

    static void OnProgressHandler(com.VelteRel.Games.TribalFight.Single.Data.SingleProgressData progress)
    {
        SingleManager.I.OnProgress -= OnProgressHandler;

        if (progress == null)
            return;

        var ladderProgress = LadderProgressManager.I.GetProgress(CharacterType.TigerBlue);

        ladderProgress.SetCurrentlyChapterIndex(progress.Chapter - 1);
        ladderProgress.SetCurrentlyLadderIndex(progress.Ladder - 1);
        ladderProgress.SetCurrentlyStep(progress.Place - 1);
    }

    void OnDestroy()
    {
        DevToDevManager.End();
    }
}
