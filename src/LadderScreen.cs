/*
 * Shows the ladder intro before a single-player fight. It places the selected character's icon and
 * the current ladder widget, then picks the chapter number and description art from the
 * character's ladder progress. ReadParameter builds the widgets and calls Move, which sets the
 * starting x position and waits before Scroll tweens the ladder with HOTween; the tween's
 * completion runs LoadScreen. In debug mode the character and step come from inspector values and
 * the opponent scene loads directly; otherwise the battle starts through SingleManager and a
 * one-shot handler loads the scene. LadderScreenArg supplies the character, step index and ladder
 * length.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;
using UnityEngine;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Ladder;
using com.VelteRel.Games.TribalFight.Single;
using Data = com.VelteRel.Games.TribalFight.Data;

public class LadderScreen : HasParameter
{
    #region Properties

    /// <summary>
    /// Typed view over the base parameter; the cast throws if a stored argument of another type is
    /// read here.
    /// </summary>
    public ILadderScreenArg Parameter
    {
        get
        {
            return (ILadderScreenArg) base.Parameter;
        }
        set
        {
            base.Parameter = value;
        }
    }

    public static LadderScreen I { get; private set; }

    #endregion

    #region Don't remove fields (used in serialization)

    [SerializeField] private UITexture _chapterNumberSprite;

    #endregion

    public UITexture ChapterDescriptionSprite;

    #region Prefabs

    public CharacterBodyIconWidget CharacterBodyIconWidget;

    #endregion

    #region Containers

    public Transform CharacterIconContainer;

    public LadderWidget LadderWidget;
    public Transform LadderContainer;

    #endregion

    #region Parameters

    //Parameter for static ladder
    public float StartPointOfLadder;
    /// <summary>
    /// The target x for step index i is EndPointOfLadder - StepMoveOfLadder * i; StartPointOfLadder
    /// is only the starting x when the index is 0.
    /// </summary>
    public float EndPointOfLadder;
    public float StepMoveOfLadder;
    /// <summary>
    /// Tween duration in seconds; Move multiplies this field in place by the ladder length when the
    /// index is 0.
    /// </summary>
    public float TimeMoveLadder;
    public bool IsDebugMode;
    public bool IsLoadLevel = true;
    /// <summary>
    /// Step index used instead of the progress-based one when IsDebugMode is set.
    /// </summary>
    public int OpponentIndex = 1;
    /// <summary>
    /// Zero-based step index set by Move and read by Scroll for the tween target.
    /// </summary>
    private int _index;

    #endregion
    #region InspectorData

    /// <summary>
    /// Indexed by chapter index + 1; ReadParameter skips the assignment when that index is out of
    /// range.
    /// </summary>
    [SerializeField] private List<Texture2D> _numberTextureList = new List<Texture2D>();
    /// <summary>
    /// Only its Count is used, as a bound on the chapter index; the textures themselves come from
    /// LocalizationManager.
    /// </summary>
    public List<Texture2D> DescriptionTextureList = new List<Texture2D>();

    #endregion

    #region MonoBehaviour

    protected override void ReadParameter()
    {
        base.ReadParameter();

        // Needs both container and prefab; the copy is parented and its local transform reset so
        // it sits at the container's origin at unit scale.
        if (CharacterIconContainer && CharacterBodyIconWidget)
        {
            var widget = Instantiate(CharacterBodyIconWidget) as CharacterBodyIconWidget;
            widget.transform.parent = CharacterIconContainer;

            widget.transform.localPosition = Vector3.zero;
            widget.transform.localScale = Vector3.one;
            widget.transform.localRotation = Quaternion.identity;

            widget.Parameter = new CharacterBodyIconWidgetArg(Parameter.Character, true);
        }

        if (LadderContainer && LadderWidget)
        {
            var widget = Instantiate(LadderWidget) as LadderWidget;
            widget.transform.parent = LadderContainer;

            widget.transform.localPosition = Vector3.zero;
            widget.transform.localScale = Vector3.one;
            widget.transform.localRotation = Quaternion.identity;

            // Debug mode always shows the TigerBlue ladder; otherwise it is the selected
            // character's current chapter ladder.
            widget.Parameter =
                new LadderWidgetArg(BooksConfig.I.GetConfig(IsDebugMode
                                                                ? CharacterType.TigerBlue
                                                                : CharactersFactory.SelectedType)
                                    .CurrentlyChapter.CurrentlyLadder);
        }

        // Number art is offset by one from the zero-based chapter index, so chapter index 0 shows
        // entry 1; the strict < keeps index + 1 inside the list.
        if (_chapterNumberSprite &&
            LadderProgressManager.I.ProgressOfCurrentlyCharacter.CurrentlyChapterIndex + 1 < _numberTextureList.Count)
        {
            _chapterNumberSprite.mainTexture =
                _numberTextureList[LadderProgressManager.I.ProgressOfCurrentlyCharacter.CurrentlyChapterIndex + 1];
        }

        // For an index above 1 that still passes the bound, the texture is left as it was and only
        // MakePixelPerfect runs.
        if (ChapterDescriptionSprite &&
            LadderProgressManager.I.ProgressOfCurrentlyCharacter.CurrentlyChapterIndex <
            DescriptionTextureList.Count)
        {
            var index = LadderProgressManager.I.ProgressOfCurrentlyCharacter.CurrentlyChapterIndex;
            if (index == 0)
            {
                ChapterDescriptionSprite.mainTexture = LocalizationManager.GetTexture("dr_scroll");
            }
            else if (index == 1)
            {
                ChapterDescriptionSprite.mainTexture = LocalizationManager.GetTexture("vamp_aw");
            }
            ChapterDescriptionSprite.MakePixelPerfect();
        }
        Move();
    }

    protected override void Awake()
    {
        base.Awake();
        Parameter = new LadderScreenArg();
    }

    private void Move()
    {
        if (LadderContainer)
        {
            // Parameter.IndexOfChapter is the current step number minus one, so _index is
            // zero-based.
            _index = IsDebugMode
                         ? OpponentIndex
                         : Parameter.IndexOfChapter;
            // At index 0 the duration is scaled by Count (Count - 0), since that scroll runs from
            // StartPointOfLadder over the whole ladder; other indices keep the one-step time.
            TimeMoveLadder = TimeMoveLadder * (_index == 0 ? Parameter.Count - _index : 1);
            // Despite its name, y is the x coordinate. For index > 0 the container starts one step
            // before its target: with End 100, Step 20 and index 3 it starts at 60 and Scroll
            // moves it to 40.
            var y = _index == 0 ? StartPointOfLadder : EndPointOfLadder - StepMoveOfLadder * (_index - 1);
            LadderContainer.transform.localPosition = new Vector3(y,LadderContainer.transform.localPosition.y,0);
            // Index 0 scrolls at once; later steps wait one second first.
            StartCoroutine(ScrollAfterTime(_index == 0
                                               ? 0
                                               : 1));
        }
    }

    private IEnumerator ScrollAfterTime(float time)
    {
        yield return new WaitForSeconds(time);
        Scroll();
    }

    private void Scroll()
    {
        if (LadderContainer)
        {
            // Tweens linearly to x = EndPointOfLadder - StepMoveOfLadder * _index, keeping the
            // current y and forcing z to 0, then calls LoadScreen.
            HOTween.To(LadderContainer.transform,
                       TimeMoveLadder,
                       new TweenParms().Prop("localPosition", new Vector3(EndPointOfLadder - StepMoveOfLadder * _index,LadderContainer.transform.localPosition.y,0))
                                       .OnComplete(LoadScreen)
                                       .Ease(EaseType.Linear));
        }
    }
    #endregion

    #region Methods

    private void LoadScreen()
    {
        if (IsDebugMode)
        {
            // With IsLoadLevel off, the debug path stops here and the screen stays.
            if (IsLoadLevel)
            {
                Application.LoadLevel(CharacterSceneConfig.I.GetSceneFor(LadderProgressManager.I.ProgressOfCurrentlyCharacter.CurrentlyStep.Opponent.Character));
            }
        }
        else
        {
            // Subscribed before StartBattle so the event is caught even if it is raised during
            // that call.
            SingleManager.I.OnStartBattle += OnStartBattleHandler;
            SingleManager.I.StartBattle(Data.Team.I[CharactersFactory.SelectedType]);
        }
    }

    #endregion

    #region EventHandlers

    void OnStartBattleHandler()
    {
        // Unsubscribing first makes the handler one-shot per LoadScreen call, so it is not left on
        // the manager after the level changes.
        SingleManager.I.OnStartBattle -= OnStartBattleHandler;

        Application.LoadLevel(CharacterSceneConfig.I.GetSceneFor(LadderProgressManager.I.ProgressOfCurrentlyCharacter.CurrentlyStep.Opponent.Character));
    }

    #endregion
}

public class LadderScreenArg : ILadderScreenArg
{
    #region Constructors

    /// <summary>
    /// Captures the selected character now and, if no progress is current, makes that character's
    /// progress current so the other properties have data to read.
    /// </summary>
    public LadderScreenArg()
    {
        Character = CharactersFactory.SelectedType;
        if (LadderProgressManager.I.ProgressOfCurrentlyCharacter == null)
        {
            LadderProgressManager.I.SetCurrentlyCharacter(Character);
        }
    }

    #endregion

    #region Properties

    public CharacterType Character { get; private set; }

    public int IndexOfChapter
    {
        // Converts the one-based step number to a zero-based index, so step 1 gives 0, which Move
        // treats as the full first scroll.
        get { return LadderProgressManager.I.ProgressOfCurrentlyCharacter.CurrentlyStep.Number - 1; }
    }

    public int Count
    {
        // Read from the config on every access, not cached.
        get { return BooksConfig.I.GetConfig(Character).CurrentlyChapter.CurrentlyLadder.Count; }
    }

    #endregion
}
