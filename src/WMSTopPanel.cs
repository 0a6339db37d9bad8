/*
 * Shows the leader of three rating lists and highlights one of three flags. Awake subscribes to
 * the ratings-list event. On the first event the handler unsubscribes and writes the first user
 * name from the global, brutal-top and best-gears lists into the three labels. A label is left
 * unchanged when its list is missing or empty. FlagActive restyles the flags so only the chosen
 * one looks active.
 */
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.Data;
using com.VelteRel.Games.TribalFight.Ratings;
using com.VelteRel.Games.TribalFight.Ratings.Data;
using UnityEngine;

public class WMSTopPanel : ComeOutPanel
{
    public UILabel FirstPlace;
    public UILabel SecondPlace;
    public UILabel ThirdPlace;
	public GameObject[] Flags;

	protected override void Awake ()
    {
        base.Awake();
        RatingsManager.I.OnList += OnListHandler;
	}

    private void OnListHandler()
    {
        RatingsManager.I.OnList -= OnListHandler;

        var ratings = RatingsManager.I.Ratings.Get(RatingType.Global);

        if (ratings != null && ratings.Length > 0)
        {
            if (FirstPlace)
            {
                FirstPlace.text = ratings[0].UserName;
            }
        }

        ratings = RatingsManager.I.Ratings.Get(RatingType.BrutalTop);

        if (ratings != null && ratings.Length > 0)
        {
            if (SecondPlace)
            {
                SecondPlace.text = ratings[0].UserName;
            }
        }

        ratings = RatingsManager.I.Ratings.Get(RatingType.BestGears);

        if (ratings != null && ratings.Length > 0)
        {
            if (ThirdPlace)
            {
                ThirdPlace.text = ratings[0].UserName;
            }
        }
    }

    /// <summary>
    /// Only indices 0 to 2 are touched, so Flags needs at least three entries, each with children
    /// named Background, Icon and Name Label. The chosen flag gets the active sprite, full opacity
    /// and depth 5. The others get the disabled sprite, alpha 178 of 255 (about 70 percent) and
    /// depth 2, so the active flag draws on top. An id outside 0 to 2 leaves all three looking
    /// inactive.
    /// </summary>
    public void FlagActive(int id){
		for (int i = 0; i < 3; i++) {
			if (i == id) {
				Flags [i].transform.FindChild("Background").gameObject.GetComponent<UISprite> ().spriteName = "Flag_Active";
				Flags [i].transform.FindChild("Icon").gameObject.GetComponent<UISprite> ().color = new Color32(255, 255, 255, 255);
				Flags [i].transform.FindChild("Name Label").gameObject.GetComponent<UILabel> ().color = new Color32(255, 255, 255, 255);
				if (Flags [i].GetComponent<UIPanel> () != null) 
				{ Flags [i].GetComponent<UIPanel> ().depth = 5; }
			} else {
				Flags [i].transform.FindChild("Background").gameObject.GetComponent<UISprite> ().spriteName = "Flag_Disable";
				Flags [i].transform.FindChild("Icon").gameObject.GetComponent<UISprite> ().color = new Color32(255, 255, 255, 178);
				Flags [i].transform.FindChild("Name Label").gameObject.GetComponent<UILabel> ().color = new Color32(255, 255, 255, 178);
				if (Flags [i].GetComponent<UIPanel> () != null) 
				{ Flags [i].GetComponent<UIPanel> ().depth = 2; }
			}
		}
	}

    // Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
