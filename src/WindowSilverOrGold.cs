/*
 * Lets the player pick the silver or the gold league. Each choice first hides the window, which
 * runs the argument's Close. It then records the currency in LevelsManager.cur and calls the
 * argument's Start with it.
 */
using com.VelteRel;
using com.VelteRel.Debug;
using UnityEngine;

public class WindowSilverOrGold : NGUIWindow
{
    public enum League
    {
        Silver,
        Gold,
    }

    public UIButton ButtonSilver;
    public UIButton ButtonGold;

	public WindowSilverOrGold()
	{

	}
	
	public IWindowSilverOrGoldArg Parameter
	{
		get { return (IWindowSilverOrGoldArg)base.Parameter; }
		set { base.Parameter = value; }
	}

    public void PlaySilver()
    {
        if (Parameter != null)
        {
            Hide();
            LevelsManager.cur = CurrencyType.Silver;
            Parameter.Start (CurrencyType.Silver);
        }
    }

    public void PlayGold()
    {
        if (Parameter != null)
        {
            Hide();
            LevelsManager.cur = CurrencyType.Gold;
            Parameter.Start (CurrencyType.Gold);
        }
    }

	/// <summary>
	/// Close runs before base.Hide, and only when an argument is set.
	/// </summary>
	public override void Hide ()
	{
		if (Parameter != null)
		{
			Parameter.Close ();
		}

		base.Hide ();
	}
}
