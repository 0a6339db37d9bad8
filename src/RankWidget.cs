/*
 * Fills one leaderboard row from an IRankWidgetArg. ReadParameter sets the place, the nickname,
 * the medal star, the reward block for the rating type and the row colours. Loading of the social
 * avatar waits a frame: ReadParameter only raises _isSetParameter, and the next Update cancels any
 * running download coroutine before starting one for the current URL. SetRewards writes the silver
 * and scroll counts for global rows. A colorInt of -1 gives the row its own colour; WindowRankings
 * passes -1 for the player's own row.
 */
using System;
using System.Collections;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Awards.Data;
using com.VelteRel.Games.TribalFight.Ratings.Data;
using UnityEngine;
using Random = UnityEngine.Random;

public class RankWidget : HasParameter
{
    public UISprite StarIconSprite;
    public CharacterHeadIconWidget AwardCharacterHeadIconWidget;
    public UISprite AwardItem;
    public UILabel RankLabel;
    public UILabel NickanmeLabel;
	public UISprite sideLeft;
	public UISprite sideRight;
    public UISprite sideMiddle;
    public UILabel silverCount;
    public UILabel scrollCount;
    public UILabel ExtraColumnCount;
    public UITexture socialIcon;
    public UISprite socialBG;

    public GameObject GlobalReward;
    public GameObject BrutalReward;
    public GameObject BestGearReward;

    /// <summary>
    /// Set by ReadParameter and cleared by the next Update, so the avatar request starts on a later
    /// frame and only once for each assignment.
    /// </summary>
    private bool _isSetParameter = false;

    /// <summary>
    /// Handle of the avatar download in progress. Update stops it before starting another, so a
    /// reused row does not later receive the previous player's picture.
    /// </summary>
    private Coroutine _avatarLoading;

    /// <summary>
    /// Casts the base parameter to IRankWidgetArg; a non-null value of another type makes the
    /// getter throw InvalidCastException.
    /// </summary>
    public new IRankWidgetArg Parameter
    {
        get { return ((IRankWidgetArg)base.Parameter); }
        set { base.Parameter = value; }
    }

    protected override void ReadParameter()
    {
        base.ReadParameter();

        _isSetParameter = true;
        
        if (RankLabel)
        {
            RankLabel.text = Parameter.Place.ToString();
        }

        if (NickanmeLabel)
        {
            NickanmeLabel.text = Parameter.Nickname.ToUpper();
        }

        // Despite its name, this flag is false only for RatingType.Global rows. It decides whether
        // the extra column and the middle background segment are shown and coloured.
        bool isGlobal = true;

		if(Parameter.Type == RatingType.Global)
        {
            isGlobal = false;
        }

        if(!isGlobal)
        {
            ExtraColumnCount.enabled = false;
            sideMiddle.enabled = false;
        }
        else
        {
            ExtraColumnCount.enabled = true;
            sideMiddle.enabled = true;
        }
		
        // Places 1 to 3 get a gold, silver or bronze star. From place 4 the star is hidden and the
        // rank label moves to x 0 instead of -5. A place of 0, which RankWidgetArg returns for a
        // missing rating, keeps the star enabled with whatever sprite it already had.
        if (StarIconSprite)
        {
            if (Parameter.Place == 1)
            {
                StarIconSprite.spriteName = "Star_Gold";
            }
            if (Parameter.Place == 2)
            {
                StarIconSprite.spriteName = "Star_Silver";
            }
            if (Parameter.Place == 3)
            {
                StarIconSprite.spriteName = "Star_Bronze";
            }
            
            if(Parameter.Place > 3)
            {
                StarIconSprite.enabled = false;
                RankLabel.gameObject.transform.localPosition = new Vector3(0, -10, 0);
            }
            else
            {
                StarIconSprite.enabled = true;
                RankLabel.gameObject.transform.localPosition = new Vector3(-5, -10, 0);                
            }
        }

		// For each of the three rating types, only the matching reward block is left active; the
		// activeSelf checks just skip redundant SetActive calls. Any other type leaves the blocks
		// as they were.
		if (Parameter.Type == RatingType.Global)
        {
            if(GlobalReward.activeSelf == false)
            {
                GlobalReward.SetActive(true);
            }
			if(BrutalReward.activeSelf)
            {
                BrutalReward.SetActive(false);
            }
			if(BestGearReward.activeSelf)
            {
                BestGearReward.SetActive(false);
            }

            // Award is null when RankWidgetArg has no rating, and then the reward labels keep
            // their previous text.
            if (Parameter.Award != null)
            {
                SetRewards(Parameter.Award.Silver.ToString(), Parameter.Award.Scrolls.ToString());
            }
        }
		if (Parameter.Type == RatingType.BrutalTop)
        {
			if(GlobalReward.activeSelf)
            {
                GlobalReward.SetActive(false);
            }
			if(!BrutalReward.activeSelf)
            {
                BrutalReward.SetActive(true);
            }
            if(BestGearReward.activeSelf)
            {
                BestGearReward.SetActive(false);
            }

            // The win streak is wrapped in NGUI colour tags. Only the label named
            // "OwnExtraColumnCount" also appends WinStrike in parentheses in a second colour; for
            // example, WinSreak 5 and WinStrike 2 show 5 followed by (2).
            ExtraColumnCount.text = "[0c1f37]" + Parameter.WinSreak + "[-]";

            if (ExtraColumnCount.gameObject.name == "OwnExtraColumnCount")
            {
                ExtraColumnCount.text += "[0c1f37]([-][ff0000]" + Parameter.WinStrike + "[-][0c1f37])[-]";
            }
            
            // Shows the award character's head icon and links its popup; the object must carry a
            // ShowCharacterPopUpWindow component.
            AwardCharacterHeadIconWidget.gameObject.SetActive(true);
            AwardCharacterHeadIconWidget.Parameter = new CharacterHeadIconSmallWidgetArg(Parameter.Award.Character);
            AwardCharacterHeadIconWidget.gameObject.GetComponent<ShowCharacterPopUpWindow>().SetCharacterType(Parameter.Award.Character);
        }

        if (Parameter.Type == RatingType.BestGears)
        {
            if(GlobalReward.activeSelf)
            {
                GlobalReward.SetActive(false);
            }
            if(BrutalReward.activeSelf)
            {
                BrutalReward.SetActive(false);
            }
            if(!BestGearReward.activeSelf)
            {
                BestGearReward.SetActive(true);
            }

            ExtraColumnCount.text = "[0c1f37]" + Parameter.Power + "[-]";

            // The item icon is hidden first so a reused row without award items does not keep an
            // old item. When items exist, only the first one is shown and its popup is linked by
            // Id.
            AwardItem.gameObject.SetActive(false);
            if (Parameter.Award.Items != null && Parameter.Award.Items.Length > 0)
            {
                AwardItem.gameObject.SetActive(true);
                AwardItem.spriteName = Parameter.Award.Items[0].Icon;
                AwardItem.gameObject.GetComponent<ShowItemPopUpWindow>().SetItemId(Parameter.Award.Items[0].Id);
            }
        }
		
		// Colour bands: colorInt -1 gets warm tones, even indices light blue and odd indices a
		// darker blue, so indices 0, 1, 2 give light, dark, light stripes. Global rows colour only
		// the left and right segments, and the right one takes the middle tone because the middle
		// segment is hidden.
		if (Parameter.colorInt == -1)
		{
            if(isGlobal)
            {
                sideLeft.color = new Color32(224, 184, 144, 255);
				sideMiddle.color = new Color32(240, 200, 160, 255);
				sideRight.color = new Color32(224, 184, 144, 255);
            } 
            else
            {
                sideLeft.color = new Color32(224, 184, 144, 255);
				sideRight.color = new Color32(240, 200, 160, 255);
            }
		}
		else if (Parameter.colorInt % 2 == 0)
		{
            if(isGlobal)
            {
                sideLeft.color = new Color32(201, 219, 243, 255);
				sideMiddle.color = new Color32(184, 211, 242, 255);
				sideRight.color = new Color32(201, 219, 243, 255);
            }
            else
            {
                sideLeft.color = new Color32(201, 219, 243, 255);
				sideRight.color = new Color32(184, 211, 242, 255);
            }
		}
		else 
		{
            if(isGlobal)
            {
                sideLeft.color = new Color32(148, 185, 234, 255);
				sideMiddle.color = new Color32(136, 178, 233, 255);
				sideRight.color = new Color32(148, 185, 234, 255);
            } 
            else
            {
                sideLeft.color = new Color32(148, 185, 234, 255);
				sideRight.color = new Color32(136, 178, 233, 255);
            }
		}

        // For the Chinese language the social avatar and its background are hidden. If the field
        // is unset, the background is found by the child name "UserIconWidgetBg".
        if (LocalizationManager.Language == LanguageName.China)
        {
            if(socialBG == null)
            {
                socialBG = transform.FindChild("UserIconWidgetBg").GetComponent<UISprite>();
            }
            if (socialIcon)
            {
                socialIcon.gameObject.SetActive(false);
            }
            if(socialBG)
            {
                socialBG.gameObject.SetActive(false);
            }
        }
    }

    void Start()
    {
	}

    /// <summary>
    /// Tải social avatar.
    /// </summary>
    /// <param name="url"> Đường dẫn tới ảnh. </param>
    private IEnumerator LoadSocialAvatar(string url)
    {
        // Unity's WWW resumes the coroutine when the request completes; the downloaded texture
        // then replaces the avatar image.
        WWW www = new WWW(url);

        yield return www;

        socialIcon.mainTexture = www.texture;
    }
	
	/// <summary>
	/// Labels that are not assigned are skipped.
	/// </summary>
	void SetRewards(string silver, string scroll)
    {
        if(silverCount)
        {
            silverCount.text = silver;
        }
        if (scrollCount)
        {
            scrollCount.text = scroll;
        }
    }

    void Update()
    {
        if (_isSetParameter)
        {
            _isSetParameter = false;

            if (_avatarLoading != null)
            {
                StopCoroutine(_avatarLoading);
                _avatarLoading = null;
            }

            // Update lại social avatar.
            if (socialIcon && Parameter != null && !string.IsNullOrEmpty(Parameter.SocialAvatarImageUrl) && Parameter.SocialAvatarImageUrl.Contains("https://"))
            {
                _avatarLoading = StartCoroutine(LoadSocialAvatar(Parameter.SocialAvatarImageUrl));
            }
        }
    }
}
