/*
 * Training window that passes its IWindowTraningArg's left and right widget arguments to whichever
 * player widgets are assigned. Its Start button path goes through the argument's Start, and it
 * calls the argument's Close before hiding.
 */
using UnityEngine;

public class WindowTraning : NGUIWindow 
{
    public WindowsMatchingPlayerWidget PlayerLeftWidget;
    public WindowsMatchingPlayerWidget PlayerRightWidget;
    public UIButton ButtonStart;
	public UIButton ButtonClose;

    public IWindowTraningArg Parameter
    {
        // The cast throws if the base parameter is of another type.
        get { return (IWindowTraningArg)base.Parameter; }
        set { base.Parameter = value; }
    }
    protected override void ReadParameter()
    {
        base.ReadParameter();
        if (PlayerLeftWidget)
        {
            PlayerLeftWidget.Parameter = Parameter.PlayerLeftParameter;
        }
        if (PlayerRightWidget)
        {
            PlayerRightWidget.Parameter = Parameter.PlayerRightParameter;
        }
    }
    public void StartTraning()
    {
		if(Parameter!=null)
		{
			Parameter.Start();
		}
	}

    private void Update()
    {
    }
    public override void Hide()
    {
        if (Parameter != null)
        {
            Parameter.Close();
        }
        base.Hide();
    }
}
