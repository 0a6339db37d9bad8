/// <summary>
/// Waiting-window argument with no state, whose Close does nothing.
/// </summary>
public class WindowWaitingArg : IWindowWaitingArg
{
	public WindowWaitingArg()
	{

	}

    public void Close ()
    {

    }
}
