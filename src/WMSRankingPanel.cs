/*
 * Shows the top three players for one character and the player's own place, and opens the full
 * rankings window. GetRankingsFor starts a chain: it requests the global ratings, and their
 * handler stores them, asks for the single rating of the selected type and fills the three place
 * labels. The single handler then writes the own-place label. Each handler removes itself on its
 * first call, so one request yields one update.
 */
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Ratings;
using com.VelteRel.Games.TribalFight.Ratings.Data;
using UnityEngine;
using com.VelteRel.Games.TribalFight.Countries;

public class WMSRankingPanel : ComeOutPanel
{
    public UITexture TitleTexture;

    public UILabel FirstPlace;
    public UILabel SecondPlace;
    public UILabel ThirdPlace;
    public UILabel OwnPlace;

    /// <summary>
    /// This stays null until OpenRankings or the global handler loads a list, so OpenLocalRankings
    /// shows whatever list was loaded last.
    /// </summary>
    private Rating[] _ranks;
    private CharacterType _characterType;
    private string _path = "Textures/Words/";

    public void OpenLocalRankings(System.Action  hide)
    {
        WindowsManager.ShowWindow<WindowRankings>(new WindowRankingsArg(_ranks, hide,false));
    }

    public void OpenRankings(RatingType type,System.Action hide)
    {
        _ranks = RatingsManager.I.Ratings.Get(type);
        WindowsManager.ShowWindow<WindowRankings>(new WindowRankingsArg(_ranks, hide,false));
    }

    public void CloseRankings()
    {
        WindowsManager.HideCurrent();
    }

    public void GetRankingsFor(CharacterType characterType)
    {
        _characterType = characterType;
        // Subscribing before the request means a reply raised during GetGlobal itself is still
        // caught.
        RatingsManager.I.OnGlobal += OnGlobalHandler;
        RatingsManager.I.GetGlobal();
    }

    private void OnGlobalHandler() {
        RatingsManager.I.OnGlobal -= OnGlobalHandler;
        _ranks = RatingsManager.I.Ratings.Get(RatingType.Global);
        RatingsManager.I.OnSingle += OnSingleHandler;
        // The single request uses the selected character type, not the type stored by
        // GetRankingsFor; the place labels below use the stored type.
        RatingsManager.I.GetSingle(CharactersFactory.SelectedType);
        ReadFromRanking();
    }

    private void OnSingleHandler(CharacterType characterType)
    {
        RatingsManager.I.OnSingle -= OnSingleHandler;
        
        if (OwnPlace && Game.Profile != null)
        {
            var global = RatingsManager.I.Ratings.GetGlobalFor(Game.Profile.Data.Nickname, CharactersFactory.SelectedType);
            // If this nickname and type have no global entry, only the localized prefix is shown.
            OwnPlace.text = LocalizationManager.Text("window.rank.your") + (global != null ? global.Place.ToString() : string.Empty);

            // The label's font follows the current language: its TrueType font when the language
            // uses one and it is set, otherwise its bitmap font.
            if (LocalizationManager.isTrueTypeFont && LocalizationManager.langNode.trueTypeFont != null)
            {
                OwnPlace.trueTypeFont = LocalizationManager.langNode.trueTypeFont;
            }
            else
            {
                OwnPlace.bitmapFont = LocalizationManager.langNode.mainFont;
            }
        }
    }

    /// <summary>
    /// Matches for the stored character are counted in list order, and the first three fill first,
    /// second and third place. The count stops at four, so labels without a match are hidden: for
    /// example, two matches leave place at 3 and hide only ThirdPlace.
    /// </summary>
    private void ReadFromRanking() {
        var allRanks =  RatingsManager.I.Ratings.Get(RatingType.Global);
        int place = 1;

        if (allRanks != null && allRanks.Length > 0)
        {
            // Every entry is cast to GlobalRating, so the global list must hold only that type.
            foreach (GlobalRating globalRating in allRanks)
            {
                if (globalRating.Character == _characterType && place <= 3)
                {
                    if (FirstPlace && place == 1) {
                        FirstPlace.gameObject.SetActive(true);
                        FirstPlace.text = globalRating.UserName;
                    }
                    if (SecondPlace && place == 2) {
                        SecondPlace.gameObject.SetActive(true);
                        SecondPlace.text = globalRating.UserName;
                    }
                    if (ThirdPlace && place == 3) {
                        ThirdPlace.gameObject.SetActive(true);
                        ThirdPlace.text = globalRating.UserName;
                    }
                    place++;
                }
            }
        }
        if (place <= 1) { FirstPlace.gameObject.SetActive(false); }
        if (place <= 2) { SecondPlace.gameObject.SetActive(false); }
        if (place <= 3) { ThirdPlace.gameObject.SetActive(false); }
    }
}     
