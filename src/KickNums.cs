/*
 * Shows a running kick counter in one or two digit sprites. Each FighterView.KomboPointKickNum
 * event adds one and stamps the time. From the second kick on, the counter is drawn. When more
 * than a second passes without another kick, Update resets the count and hides the digits.
 */
using UnityEngine;

public class KickNums : MonoBehaviour
{

	public UISprite point_0;
	public UISprite point_1;

	[SerializeField]
	private GameObject text;
    void OnEnable()
    {
        // Subscribing in OnEnable and unsubscribing in OnDisable ties counting to this object
        // being active.
        FighterView.KomboPointKickNum += HandleKompoPointKickNum;

    }

    void OnDisable()
    {
        FighterView.KomboPointKickNum -= HandleKompoPointKickNum;
    }

    void HandleKompoPointKickNum(int obj)
    {
        // The event's argument is ignored; each event counts as one kick.
        count++;
        lastSendTimel = Time.time;
    	// A single kick is counted but not shown; the display appears only from the second.
    	if (count > 1)
		{
			this.Show ();
		}
    }


	int count;

	private float lastSendTimel;
	void Awake()
	{
		Hide ();
		this.count = 0;
		if (text) {  text=transform.FindChild("CharacterIconWidget").gameObject;}
	}

	private void Hide()
	{
		point_0.gameObject.SetActive (false);
		point_1.gameObject.SetActive (false);
		if (text) {
			text.SetActive(false);
		}
	}

	private void Show()
	{
		point_0.gameObject.SetActive (true);
		if (text) {
			text.SetActive(true);
		}
		if (this.count < 10) 
		{
			point_0.spriteName = this.count.ToString();
		}
		else
		{
			point_1.gameObject.SetActive(true);
			// For two-digit counts, point_0 shows the ones digit and point_1 the tens. For
			// example, 12 gives point_0 "2" and point_1 "1"; with three or more digits only the
			// first two characters are used.
			point_0.spriteName = count.ToString()[1].ToString();
			point_1.spriteName = count.ToString()[0].ToString();
		}


	}
	void Update () 
	{
		// The one-second window restarts with every kick, so a steady stream keeps the count
		// alive.
		if (Time.time > lastSendTimel + 1 && this.count > 0)
		{ 
			this.count = 0;
            Hide();
		}
	}

}
