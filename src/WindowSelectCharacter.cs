using UnityEngine;
using System.Collections.Generic;
using com.VelteRel;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Tutorials;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Ladder;
public class WindowSelectCharacter : NGUIWindow
{
    public WindowSelectCharacterWidget[] CharacterWidget;
    public UITexture BigIconTexture;
    public AudioSource startSound;
    public UIButton BackButton;
    public UIButton BattleButton;
    public UIButton DojoButton;
    public GameObject[] TutorialGroups;
    public TutorialController[] TutorialControllers;

    /// <summary>
    /// Portraits loaded by SetBigIcon, keyed by character. Loading the same character again
    /// overwrites its entry, and OnDestroy unloads every texture held here.
    /// </summary>
    Dictionary<CharacterType, Texture> _textures;

    /// <summary>
    /// Assigned in Awake and cleared in OnDestroy. The argument classes read it to build
    /// WindowDojoArg.
    /// </summary>
    public static WindowSelectCharacter I { get; private set; }

    /// <summary>
    /// Copies the settings onto NGUI's global UI volume and onto the start sound. When muted,
    /// NGUI's volume is forced to 0, but startSound keeps the level and relies on its mute flag
    /// instead.
    /// </summary>
    private void HandleOnSoundChangedEvent()
    {
        if (GameSettingsManager.IsMuteSound)
            NGUITools.soundVolume = 0f;
        else
            NGUITools.soundVolume = GameSettingsManager.SoundLevel;
        startSound.mute = GameSettingsManager.IsMuteSound;
        startSound.volume = GameSettingsManager.SoundLevel;
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        // Pairs with the subscription in OnEnable, so each enabled period holds exactly one
        // handler.
        GameSettingsManager.OnSoundChangedEvent -= HandleOnSoundChangedEvent;
    }
    public IWindowSelectCharacterArg Parameter
    {
        get
        {
            // Explicit cast of the untyped HasParameter value. A parameter of any other type
            // throws InvalidCastException here.
            return (IWindowSelectCharacterArg)((HasParameter)this).Parameter;
        }

        set
        {
            ((HasParameter)this).Parameter = value;
        }
    }

    protected override void ReadParameter()
    {
        base.ReadParameter();

        // A fresh cache each time a parameter is read. SetBigIcon writes into it, so it must exist
        // before the call below.
        _textures = new Dictionary<CharacterType, Texture>();

        // Shows the tiger portrait before any choice is known. OnSelectedHandler below replaces it
        // if the parameter already holds a character other than None.
        SetBigIcon(CharacterType.TigerBlue);

        // Re-arms ToBattle's single-press guard each time the window receives a parameter.
        isPresed = false;

        // Widget arguments must exist before OnSelectedHandler calls Select or Unselect on the
        // widgets.
        initIcons();

        // After this, every change made through the parameter's Select re-runs OnSelectedHandler.
        Parameter.OnSelected += OnSelectedHandler;

        // Called once directly because Select raises the event only on a change, so the starting
        // choice would otherwise never be shown.
        OnSelectedHandler();


        scrollView.ResetPosition();

        if (BackButton)
            BackButton.isEnabled = !Parameter.IsDisableButtons;

        // This runs after OnSelectedHandler, which had enabled BattleButton. A later selection
        // enables it again whatever IsDisableButtons says.
        if (BattleButton)
            BattleButton.isEnabled = !Parameter.IsDisableButtons;

        if (DojoButton)
            DojoButton.isEnabled = !Parameter.IsDisableButtons;

        foreach (var group in TutorialGroups)
            group.SetActive(Parameter.IsTutorialMode);

        // Springs the scroll view to a fixed position with strength 10. OpenDojoWindow springs it
        // to the same target.
        SpringPanel.Begin(scrollView.gameObject, new Vector3(811f, 460f, 0f), 10f);


        // The battle label reads worldmap online outside Ladder mode, and battle otherwise.
        if (!Game.IsOfflineMode && GameController.Mode != GameMode.Ladder)
            BattleButton.transform.FindChild("Label").GetComponent<UILabel>().text = LocalizationManager.Text("button.worldmap");
        else
            BattleButton.transform.FindChild("Label").GetComponent<UILabel>().text = LocalizationManager.Text("button.battle");

        // The back label has three cases: online outside Ladder gives storymode, online in Ladder
        // gives worldtournament, and offline gives back.
        if (!Game.IsOfflineMode && GameController.Mode != GameMode.Ladder)
            BackButton.transform.FindChild("Label").GetComponent<UILabel>().text = LocalizationManager.Text("button.storymode");
        else if (!Game.IsOfflineMode && GameController.Mode == GameMode.Ladder)
            BackButton.transform.FindChild("Label").GetComponent<UILabel>().text = LocalizationManager.Text("button.worldtournament");
        else
            BackButton.transform.FindChild("Label").GetComponent<UILabel>().text = LocalizationManager.Text("button.back");

        // Languages with a TrueType font get it on both labels. Otherwise both labels take the
        // language's bitmap mainFont.
        if (LocalizationManager.isTrueTypeFont && LocalizationManager.langNode.trueTypeFont != null)
        {
            BattleButton.transform.FindChild("Label").GetComponent<UILabel>().trueTypeFont = LocalizationManager.langNode.trueTypeFont;
            BackButton.transform.FindChild("Label").GetComponent<UILabel>().trueTypeFont = LocalizationManager.langNode.trueTypeFont;
        }
        else
        {
            BattleButton.transform.FindChild("Label").GetComponent<UILabel>().bitmapFont = LocalizationManager.langNode.mainFont;
            BackButton.transform.FindChild("Label").GetComponent<UILabel>().bitmapFont = LocalizationManager.langNode.mainFont;
        }

        // A positive section forces the tiger choice and opens the dojo at that shop section at
        // once. Only the default and async PvP arguments can return a nonzero value here.
        if (Parameter.SectionAutoShop > 0)
        {
            Parameter.Select(CharacterType.TigerBlue);
            OpenDojoWindow(Parameter.SectionAutoShop);
        }
    }

    /// <summary>
    /// For each widget, assigns a tutorial or a normal argument bound to this window's parameter
    /// and that widget's type. A widget is enabled only if Team has that crewman and it is
    /// available; a null crewman leaves it disabled.
    /// </summary>
    private void initIcons()
    {
        foreach (var iconWidget in CharacterWidget)
        {
            if (Parameter.IsTutorialMode)
            {
                iconWidget.Parameter = new WindowSelectCharacterTutorialWidgetArg(Parameter, iconWidget.CharacterType);
            }
            else
            {
                iconWidget.Parameter = new WindowSelectCharacterWidgetArg(Parameter, iconWidget.CharacterType);
            }

            var charackter = Team.I.GetCrewman(iconWidget.CharacterType);
            if (charackter != null && charackter.IsAvailable)
            {
                iconWidget.Enable();
            }
            else
            {
                iconWidget.Disable();
            }
        }
    }

    /// <summary>
    /// Does nothing when no BigIconTexture is assigned. Only the eleven types listed in the switch
    /// map to a resource path.
    /// </summary>
    private void SetBigIcon(CharacterType character)
    {
        if (BigIconTexture)
        {
            string iconPath = string.Empty;

            switch (character)
            {
                case CharacterType.Bull:
                    iconPath = "bull big icon";
                    break;
                case CharacterType.TigerBlue:
                    iconPath = "tiger big icon";
                    break;
                case CharacterType.Panda:
                    iconPath = "panda big icon";
                    break;
                case CharacterType.Pantera:
                    iconPath = "pantera big icon";
                    break;
                case CharacterType.Monkey:
                    iconPath = "monkey big icon";
                    break;
                case CharacterType.Kangaroo:
                    iconPath = "kangaroo big icon";
                    break;
                case CharacterType.Wolf:
                    iconPath = "wolf big icon";
                    break;
                case CharacterType.Bat:
                    iconPath = "vampire big icon";
                    break;
                case CharacterType.Dragon:
                    iconPath = "dragon big icon";
                    break;
                case CharacterType.DragonRed:
                    iconPath = "dragon red big icon";
                    break;
                case CharacterType.Bear:
                    iconPath = "bear big icon";
                    break;

            }

            // Loads the texture on every call, even when the character is already cached, and
            // stores it over any earlier entry.
            _textures[character] = (Texture)Resources.Load(iconPath, typeof(Texture));

            BigIconTexture.mainTexture = _textures[character];
            BigIconTexture.MakePixelPerfect();
            // MakePixelPerfect sizes the widget to the texture's native size, and this scale then
            // enlarges it 1.5 times.
            BigIconTexture.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        }
    }

    protected override void Awake()
    {
        I = this;

        base.Awake();

        // Lowers the music with a fade while the window is up. GoToBack restores normal volume.
        MusikManager.SetFadeVolume();

        NGUITools.soundVolume = GameSettingsManager.SoundLevel;
        startSound.volume = GameSettingsManager.SoundLevel;
        startSound.Play();
    }

    private void OnDestroy()
    {
        I = null;

        // Each cached portrait is also unloaded explicitly.
        Resources.UnloadUnusedAssets();
        foreach (var tex in _textures)
            Resources.UnloadAsset(tex.Value);
    }

    private void Start()
    {
        // Unity calls OnEnable before Start, so the refresh in OnEnable is skipped on the first
        // enable and runs only on later re-enables.
        isInited = true;
    }

    public override void Show()
    {
        base.Show();

        // For each controller whose tutorial id matches the current tutorial, starts that tutorial
        // if it has not started, otherwise advances it. If several controllers match, the tutorial
        // advances once per match.
        if (Parameter.IsTutorialMode)
        {
            foreach (var controller in TutorialControllers)
                if (controller.Tutorial.Id == TutorialsManager.I.CurrentlyTutorial.Id)
                {
                    if (!TutorialsManager.I.CurrentlyTutorial.IsStarted)
                        TutorialsManager.I.CurrentlyTutorial.Start();
                    else
                        TutorialsManager.I.CurrentlyTutorial.Next();
                }
        }
    }

    /// <summary>
    /// Highlights only the widget whose type equals the parameter's choice. A choice of None leaves
    /// the portrait as it was.
    /// </summary>
    void OnSelectedHandler()
    {
        foreach (var iconWidget in CharacterWidget)
        {
            if (iconWidget.CharacterType != Parameter.CharacterType)
            {
                iconWidget.Unselect();
            }
            else
            {
                iconWidget.Select();
            }
        }

        if (Parameter.CharacterType != CharacterType.None)
            SetBigIcon(Parameter.CharacterType);

        if (BattleButton)
            BattleButton.isEnabled = true;
    }

    /// <summary>
    /// Runs the parameter's back navigation, then hides the window, then restores the music. Any
    /// exception thrown by SetNormalVolume is caught and ignored.
    /// </summary>
    public void GoToBack()
    {
        Debug.Log("GoToBack");

        if (Parameter != null)
        {
            Parameter.GotoBack();
            Hide();

            try
            {
                MusikManager.SetNormalVolume();
            }
            catch
            {

            }
        }

    }

    public void GoToHome()
    {
        if (Parameter != null)
        {
            Parameter.GotoHome();
            Hide();
        }
    }
    /// <summary>
    /// Guard so a second ToBattle press does nothing until ReadParameter clears it again.
    /// </summary>
    bool isPresed = false;
    public void ToBattle()
    {
        if (Parameter != null && isPresed == false)
        {
            isPresed = true;
            Parameter.ToBattle();
        }
    }

    public virtual void OpenDojoWindowClick()
    {
        OpenDojoWindow();
    }

    /// <summary>
    /// The section defaults to 0. ReadParameter passes SectionAutoShop here, while the dojo button
    /// passes nothing.
    /// </summary>
    public virtual void OpenDojoWindow(int sectionAutoShop = 0)
    {
        SpringPanel.Begin(scrollView.gameObject, new Vector3(811f, 460f, 0f), 10f);

        if (Parameter != null)
        {
            Parameter.OpenDojo(sectionAutoShop);
        }
    }

    bool isInited = false;
    protected override void OnEnable()
    {
        base.OnEnable();

        HandleOnSoundChangedEvent();
        GameSettingsManager.OnSoundChangedEvent += HandleOnSoundChangedEvent;

        // On re-enable, rebuilds the widget arguments so availability is current. It highlights by
        // CharactersFactory.SelectedType, which the argument classes' Select keeps in step with
        // their own choice.
        if (isInited)
        {
            initIcons();

            foreach (var iconWidget in CharacterWidget)
            {
                if (iconWidget.CharacterType != CharactersFactory.SelectedType)
                {
                    iconWidget.Unselect();
                }
                else
                {
                    iconWidget.Select();
                }
            }

            if (Parameter.CharacterType != CharacterType.None)
                SetBigIcon(CharactersFactory.SelectedType);
        }
    }

    /// <summary>
    /// Static request flag that any code can set. The next Update of this window clears it and
    /// opens the dojo from the main loop.
    /// </summary>
    public static bool OpenCustomisation = false;
    public UIScrollView scrollView;
    void Update()
    {
        if (OpenCustomisation)
        {
            OpenCustomisation = false;
            OpenDojoWindow();
        }
    }
}
