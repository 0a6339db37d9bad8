/*
 * A tappable boost widget: each Tap toggles the parameter's selection, selecting when unselected
 * and unselecting otherwise, and does nothing without a parameter.
 */
using System.Linq;
using com.VelteRel.Games.TribalFight;

public class WindowBoostWidget : NGUIWindowWidget 
{
	public BoostType BoostType;
	
	public IWindowBoostWidgetArg Parameter 
	{
		get
		{
			return (IWindowBoostWidgetArg) base.Parameter;
		}
		
		set
		{
			base.Parameter = value;
		}
	}
	
	protected override void ReadParameter()
	{
		base.ReadParameter();
	}
	
	public void Start()
	{

	}
	
	void Update () 
	{
		if (Parameter != null)
		{

		}
	}
	
	public void Tap()
	{
		if (Parameter != null)
		{
			if (!Parameter.IsSelected)
			{
				Parameter.Select();
			}
			else
			{
				Parameter.Unselect();
			}
		}
	}
}
