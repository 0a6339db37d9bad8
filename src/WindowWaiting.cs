/*
 * Waiting window that calls its argument's Close, when one is present, before the base Hide.
 * ReadParameter adds nothing to the base.
 */
using UnityEngine;

public class WindowWaiting : NGUIWindow 
{

    public IWindowWaitingArg Parameter
    {
        get { return (IWindowWaitingArg)base.Parameter; }
        set { base.Parameter = value; }
    }

    protected override void ReadParameter()
    {
        base.ReadParameter();
    }
  
	public override void Hide()
	{		
		if(Parameter!=null)
		{
			Parameter.Close();
		}
		base.Hide();
	}
}
