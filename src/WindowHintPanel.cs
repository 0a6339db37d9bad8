/*
 * Fills an experience label and a description label from its argument each time ReadParameter
 * runs; setData needs a non-null Parameter.
 */
using UnityEngine;

public class WindowHintPanel : NGUIWindow {
	
	[SerializeField]
	private UILabel expLabel;

	[SerializeField]
	private UILabel descLabel;
	
	public IWindowHintPanelArg Parameter { 
		get { return (IWindowHintPanelArg)base.Parameter; }
		set { base.Parameter = value; }
	}
	
	protected override void ReadParameter() {
		base.ReadParameter();
		setData();
	}
	
	public void setData()
	{
		expLabel.text = Parameter.Experience.ToString();
		descLabel.text = Parameter.Description;

	}
}
