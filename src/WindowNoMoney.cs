/*
 * Tells the player they lack currency and offers Close or Buy. Both buttons first close the window
 * through the argument and then hide it. Buy then opens the shop for the argument's currency, or
 * in offline mode shows a localized error message instead.
 */
using com.VelteRel;
using com.VelteRel.Games.TribalFight;

public class WindowNoMoney : NGUIWindow
{
    public UILabel MsgText;

    public WindowNoMoney()
    {

    }

    public IWindowNoMoney Parameter
    {
        get { return (IWindowNoMoney)base.Parameter; }
        set { base.Parameter = value; }
    }

    protected override void ReadParameter()
    {
        base.ReadParameter();

        if (this.Parameter != null)
        {
            MsgText.text = Parameter.Msg;
        }
    }

    public void OnClose()
    {
        Parameter.Close();
        Hide();
    }

    public void OnBuy()
    {
        Parameter.Close();
        Hide();

        if (Game.IsOfflineMode)
        {
            WindowsManager.ShowWindow<WindowMessage>(new WindowMessageArg(LocalizationManager.Text("error.needinetforpurchase")));
            return;
        }
        
        WindowsManager.ShowWindow<WindowShop>(new WindowShopArg(null, Parameter.currencyType ));
        return;
    }
}
