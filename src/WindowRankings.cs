/*
 * Leaderboard window. ReadParameter rebuilds the row widgets from the parameter's ranks, shows the
 * player's own row, asks RatingsManager for a fresh single rating and sets the header for the
 * rating type. OnSingleHandler removes itself on its first call and then refreshes the own row, so
 * each window handles only one reply. Hide closes the window and then runs the parameter's hide
 * callback. The tab methods switch between the characters and global containers, and Start and
 * Show open the characters tab.
 */
using System.Collections.Generic;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Ratings;
using UnityEngine;

public class WindowRankings : NGUIWindow
{
    public UILabel TitleLabel;
    public RankWidget OwnRank;
    public RankWidget RankWidgetPref;
    public Transform CharactersTab;
    public Transform GlobalTab;
    public UIGrid CharactersGrid;
    public UIGrid GlobalGrid;
    public UIButton CharactersButton;
    public UIButton GlobalButton;
    public UIScrollView ScrollView;

    public UILabel TitleLastColumn;
	public GameObject TitleTimer;
    public UILabel TitleExtraColumn;

    private int _requestCount;
    /// <summary>
    /// Row widgets created under CharactersGrid; each CreateWidgets call destroys them and empties
    /// the list first.
    /// </summary>
    private List<HasParameter> _widgets;

    public new IWindowRankingsArg Parameter
    {
        get { return ((IWindowRankingsArg)base.Parameter); }
        set { base.Parameter = value; }
    }

    protected override void ReadParameter()
    {
        base.ReadParameter();

        // ShowYouRating runs before the request, so the own row shows cached data until the reply
        // arrives.
        CreateWidgets();

        // Первоначальное отображение своего рэйтинга.
        ShowYouRating(CharactersFactory.SelectedType);

        // The handler is subscribed before GetSingle, so a reply raised during that call is still
        // received.
        RatingsManager.I.OnSingle += OnSingleHandler;
        RatingsManager.I.GetSingle(CharactersFactory.SelectedType);

        // Текст в шапке.
        CreateTitle();
    }

    protected override void Awake()
    {
        base.Awake();
    }
	
    /// <summary>
    /// Global rankings get a centred daily-rewards title with no timer or extra column. BrutalTop
    /// and BestGears get weekly rewards, a countdown and an extra-column title. When the countdown
    /// ends, the window hides and the object named "WorldMapScreen" reopens the same ranking.
    /// </summary>
    void CreateTitle()
    {
        switch (Parameter.Type)
        {
            case RatingType.Global:
                TitleLastColumn.text = LocalizationManager.Text("window.worldmap.daily_rewards");
                TitleLastColumn.pivot = UIWidget.Pivot.Center;
                TitleTimer.SetActive(false);
                TitleExtraColumn.enabled = false;
                break;

            case RatingType.BrutalTop:
                TitleLastColumn.text = LocalizationManager.Text("window.worldmap.weekly_rewards");
                TitleLastColumn.pivot = UIWidget.Pivot.Left;
                TitleTimer.SetActive(true);
                TitleTimer.GetComponent<StopWatch>().SetTimer(
                    RatingsManager.I.Ratings.GetTimeRemaning(RatingType.BrutalTop),
                    () =>
                    {
                        Hide();
                        GameObject.Find("WorldMapScreen").GetComponent<WorldMapScreen>().OnBrutalRankingsOpen();
                    });

                TitleExtraColumn.enabled = true;
                TitleExtraColumn.text = LocalizationManager.Text("window.worldmap.brutal_extra_column");

                break;

            case RatingType.BestGears:
                TitleLastColumn.text = LocalizationManager.Text("window.worldmap.weekly_rewards");
                TitleLastColumn.pivot = UIWidget.Pivot.Left;
                TitleTimer.SetActive(true);
                TitleTimer.GetComponent<StopWatch>().SetTimer(
                    RatingsManager.I.Ratings.GetTimeRemaning(RatingType.BestGears), () =>
                    {
                        Hide();
                        GameObject.Find("WorldMapScreen").GetComponent<WorldMapScreen>().OnBestGearsRankingsOpen();
                    });
                TitleExtraColumn.enabled = true;
                TitleExtraColumn.text = LocalizationManager.Text("window.worldmap.best_gear_extra_column");
                break;
        }
    }

    void CreateWidgets()
    {

        // Without a parameter, ranks, grid or prefab, the existing rows stay unchanged.
        if (Parameter != null && Parameter.Ranks != null && CharactersGrid != null && RankWidgetPref)
        {
            if (_widgets == null)
            {
                _widgets = new List<HasParameter>();
            }
            // Очищаем.
            foreach (var widget in _widgets)
            {
                Destroy(widget.gameObject);
            }
            _widgets.Clear();

            // Global rankings show at most 10 rows and the others at most 20. For example, 35
            // BrutalTop ratings give 20 rows and 7 Global ratings give 7.
            int count;
            if(Parameter.Type == RatingType.Global){
                count = Parameter.Ranks.Length <= 10 ? Parameter.Ranks.Length : 10;
            }else{
                count = Parameter.Ranks.Length <= 20 ? Parameter.Ranks.Length : 20;
            }
            for (int i = 0; i < count; i++)
            {
                RankWidget rankWidget;
                // Если уже имеются экземпляры виджетов, переиспользуем их.
                if (_widgets.Count > i)
                {
                    rankWidget = _widgets[i] as RankWidget;
                    rankWidget.Parameter = new RankWidgetArg(Parameter.Ranks[i], i);
                }
                else
                {
                    // New rows are parented to the grid with a reset local transform so that only
                    // the grid positions them. The loop index becomes colorInt for striping.
                    rankWidget = Instantiate(RankWidgetPref) as RankWidget;
                    if (rankWidget != null)
                    {
                        rankWidget.transform.parent = CharactersGrid.transform;
                        rankWidget.transform.localPosition = Vector3.zero;
                        rankWidget.transform.localRotation = Quaternion.identity;
                        rankWidget.transform.localScale = Vector3.one;
                        rankWidget.Parameter = new RankWidgetArg(Parameter.Ranks[i], i);

                        _widgets.Add(rankWidget);
                    }
                }
            }

            // Репозиция перед собственным позиционированием.
            CharactersGrid.repositionNow = true;
        }
    }

    public void Start()
    {
        OpenCharacterTab();
    }

    private void OnSingleHandler(CharacterType characterType)
    {
        // Unsubscribes before updating, so later OnSingle events do not reach this window.
        RatingsManager.I.OnSingle -= OnSingleHandler;

        ShowYouRating(characterType);
    }

    public void OpenCharacterTab()
    {
        if (CharactersTab)
        {
            CharactersTab.gameObject.SetActive(true);        
        }
        
        if (GlobalTab)
        {
            GlobalTab.gameObject.SetActive(false);
        }
    }

    private void ShowYouRating(CharacterType characterType)
    {
        if (OwnRank && Game.Profile != null)
        {
            // Looks up the player's entries for this window's rating type by profile nickname and
            // shows the first one with colorInt -1. The lookup must return at least one entry.
            OwnRank.Parameter = new RankWidgetArg(RatingsManager.I.Ratings.Get(Parameter.Type, Game.Profile.Data.Nickname)[0], -1);
        }
    }

    public void OpenGlobalTab()
    {
        if (CharactersTab)
        {
            CharactersTab.gameObject.SetActive(false);
        }

        if (GlobalTab)
        {
            GlobalTab.gameObject.SetActive(true);
        }
    }

    public override void Show()
    {
        OpenCharacterTab();
        base.Show();
    }

    public override void Hide()
    {
        // The window hides before the parameter's callback runs.
        base.Hide();
        if (Parameter != null)
        {
            Parameter.Hide();
        }
    }
}
