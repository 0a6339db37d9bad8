/*
 * Shows one player's slot while matching: bet amount, name and head sprite, refreshed every frame
 * from its argument. Start clears the name and hides the head until the argument reports something
 * to show.
 */
using com.VelteRel;

public class WindowsMatchingPlayerWidget : NGUIWindowWidget
{
    public WindowsMatchingPlayerWidget()
    {
    }
    public IWindowsMatchingPlayerWidgetArg Parameter
    {
        get { return (IWindowsMatchingPlayerWidgetArg)base.Parameter; }
        set { base.Parameter = value; }
    }
    public UILabel UserName;
    public UILabel Bet;
    public UILabel QuestText;
    public UISprite Head_Sprite;
    public CharacterHeadIconWidget ZombieHeadIconWidget;

    private void Start()
    {
        UserName.text = string.Empty;
        Head_Sprite.gameObject.SetActive(false);
    }

    private void Update()
    {
        if (Parameter != null)
        {
            // A bot-emulation status counts as a found opponent, so the other side's name and head
            // are shown just as for the local player.
            bool isFake = Parameter.Status == com.VelteRel.Matching.MatchingStatus.StartEmulationBot || Parameter.Status == com.VelteRel.Matching.MatchingStatus.WaitEmulationBot;

            Bet.text = Parameter.Bet.ToString();

            if (Parameter.IsMine)
            {
                UserName.text = Parameter.UserName;
                QuestText.text = string.Empty;

                // activeSelf is checked first, so SetActive is called only when the state actually
                // changes.
                if (!Head_Sprite.gameObject.activeSelf)
                    Head_Sprite.gameObject.SetActive(true);
            }
            else
            {
                if (isFake)
                {
                    QuestText.text = string.Empty;
                    UserName.text = Parameter.UserName;

                    if (!Head_Sprite.gameObject.activeSelf)
                        Head_Sprite.gameObject.SetActive(true);
                }
                else
                {
                    // For a non-local player, any other status keeps the slot blank, and QuestText
                    // is left untouched.
                    UserName.text = string.Empty;
                    if (Head_Sprite.gameObject.activeSelf)
                        Head_Sprite.gameObject.SetActive(false);
                }
            }
        }
    }
}
