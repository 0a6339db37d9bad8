/*
 * A clickable country marker on the world map. On Start it fills its country widget and a small
 * head icon with the country's configured character. Once the first ratings list arrives, it shows
 * the nickname of the first global rating whose character matches that one. Clicking it asks the
 * WorldMapCamera to zoom in on it, unless the rankings window is open. The first click made during
 * tutorial "2" also completes the current step and moves the tutorial on.
 */
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Countries;
using com.VelteRel.Games.TribalFight.Ratings;
using com.VelteRel.Games.TribalFight.Tutorials;
using UnityEngine;

public class MapCountryTarget : MonoBehaviour
{
    public CountryType Country;

    public CharacterHeadIconWidget CharacterHeadIconWidget;
    public CountryWidget CountryWidget;
    public UILabel NicknameLabel;
    public WorldMapCamera Camera;

    private bool _isClicked;

    void Awake()
    {
        // Requires RatingsManager.I to exist by the time this Awake runs.
        RatingsManager.I.OnList += OnListHandler;
    }

    private void OnListHandler()
    {
        // The handler removes itself first, so the nickname is filled from the first list only.
        RatingsManager.I.OnList -= OnListHandler;
        if (NicknameLabel)
        {
            var ratings = RatingsManager.I.Ratings.Get(RatingType.Global);
            if (ratings!=null && ratings.Length > 0)
            {
                foreach (com.VelteRel.Games.TribalFight.Ratings.Data.GlobalRating rating in ratings)
                {
                    // The first matching rating wins, so its order in the list decides which name
                    // is shown.
                    if (rating.Character == CountriesConfig.I.GetCountry(Country).Character)
                    {
                        NicknameLabel.text = rating.UserName;
                        break;
                    }
                }
            }
        }
    }

    void Start ()
    {
        if (this.CountryWidget)
        {
            this.CountryWidget.SetCountry(this.Country);
        }

        if (this.CharacterHeadIconWidget)
        {
            this.CharacterHeadIconWidget.Parameter = new CharacterHeadIconSmallWidgetArg(CountriesConfig.I.GetCountry(Country).Character);
            this.CharacterHeadIconWidget.Parameter.Active();
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void OnClick()
    {
        if (Camera && !WindowsManager.IsOpen<WindowRankings>())
        {
            // _isClicked limits the tutorial advance to one click on this target; later clicks
            // only zoom.
            if (TutorialsManager.I.IsAvaliable && !TutorialsManager.I.GeTutorialById("2").IsDone && TutorialsManager.I.CurrentlyTutorial.Id == "2" && !_isClicked)
            {
                _isClicked = true;
                TutorialsManager.I.CurrentlyTutorial.CurrentlyStep.Done();
                TutorialsManager.I.CurrentlyTutorial.Next();
                // Both branches zoom; the tutorial branch only adds the step completion before it.
                Camera.ZoomIn(this);
            }
            else
            {
                Camera.ZoomIn(this);
            }
        }
    }
}
