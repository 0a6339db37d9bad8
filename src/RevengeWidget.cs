/*
 * Fills one inbox revenge row from its parameter: the other player's rank, nickname and character
 * head icon, plus the silver and scroll fragments taken. Every label is optional and skipped when
 * unassigned. The Revenge button hands off to the parameter, which starts the request.
 */
using com.VelteRel.Games.TribalFight.AsynchPvP;
using UnityEngine;
using com.VelteRel.Games.TribalFight;
using com.VelteRel.Games.TribalFight.InBox;
using com.VelteRel.Games.TribalFight.InBox.Data.Message;
using com.VelteRel.Web;

public class RevengeWidget : HasParameter
{
    public CharacterHeadIconWidget CharacterHeadIconWidget;
    public UILabel RankLabel;
    public UILabel NickanmeLabel;
    public UILabel SilverLabel;
    public UILabel ScrollFragmentsLabel;

    public IRevengeWidgetArg Parameter
    {
        get
        {
            return (IRevengeWidgetArg)base.Parameter;
        }
        set
        {
            base.Parameter = value;
        }
    }

    protected override void ReadParameter()
    {
        base.ReadParameter();
        if (this.RankLabel != null)
        {
            this.RankLabel.text = this.Parameter.Attacker.Rank.ToString();
        }
        if (this.NickanmeLabel != null)
        {
            this.NickanmeLabel.text = this.Parameter.Attacker.Nickname;
        }

        if (this.SilverLabel != null)
        {
            // Amounts get a leading minus to show a loss, e.g. 150 silver shows as "-150".
            this.SilverLabel.text = "-" + this.Parameter.Stolen.Silver.ToString();
        }
        if (this.ScrollFragmentsLabel != null)
        {
            this.ScrollFragmentsLabel.text = "-" + this.Parameter.Stolen.ScrollFragments.ToString();
        }
        if (this.CharacterHeadIconWidget != null)
        {
            // A fresh small-icon argument is built from the character type each time the parameter
            // is read.
            this.CharacterHeadIconWidget.Parameter = new CharacterHeadIconSmallWidgetArg(this.Parameter.Attacker.CharacterType);
        }
    }

    public void Revenge()
    {
        if (this.Parameter != null)
        {
            this.Parameter.Revenge();
        }
    }
}
